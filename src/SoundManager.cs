/*
 * Sound hub reached through the static current field, set in both Awake and Start; Start also
 * starts the background music. isSound stores the music setting in the PlayerPrefs key "sound"
 * (default 1, on) and, when set, mutes or unmutes every AudioSource on this GameObject. Play plays
 * one-shot clips by index through the single OnShotAudioSource.
 */
using System;
using UnityEngine;

/* SoundManager is used to init, manage background and one shot audioclips */

public class SoundManager : MonoBehaviour
{
    public AudioClip[] BackAudioFiles;
    public AudioClip[] OnShotAudioFiles;

    public AudioSource BackGroundAudioSource;
    public AudioSource OnShotAudioSource;

    public static SoundManager current;

    // Use this for initialization

    private void Awake()
    {
        current = this;

    }
    void Start()
    {
        current = this;
        PlayBackgroundMusic();
    }

    //Add audio clip to previously created audio source
    AudioSource AddAudio(AudioClip audioClip)
    {
        if (OnShotAudioSource != null)
        {
            OnShotAudioSource.mute = false;
            OnShotAudioSource.playOnAwake = false;
            OnShotAudioSource.clip = audioClip;
        }
        else
        {
            OnShotAudioSource = gameObject.AddComponent<AudioSource>();
            OnShotAudioSource.playOnAwake = false;
            OnShotAudioSource.clip = audioClip;
        }

        return OnShotAudioSource;
    }

    //Play background music
    public void PlayBackgroundMusic()
    {
        // Nothing plays while the music setting is off or no background source is assigned.
        if (isSound && BackGroundAudioSource != null)
        {

            // Music that is already playing is only unmuted, so it keeps its clip and position.
            if (BackGroundAudioSource.isPlaying)
            {
                BackGroundAudioSource.mute = false;
            }
            else
            {
                int index = 0;
                if (BackAudioFiles.Length > 1)
                {
                    // The int Random.Range excludes its upper bound, so index runs from 0 to
                    // Length-1; with one clip it stays 0.
                    index = UnityEngine.Random.Range(0, BackAudioFiles.Length);
                }
                BackGroundAudioSource.clip = BackAudioFiles[index];
                BackGroundAudioSource.loop = true;
                BackGroundAudioSource.Play();
            }
        }
    }

    public void Play(int index, bool loop = false)
    {
        // Needs both the music setting and the global effects flag to be on.
        if (isSound && GlobalValues.isSoundON && OnShotAudioSource != null)
        {
            // A request is dropped, not queued, while the previous clip is still playing.
            if (!OnShotAudioSource.isPlaying)
            {
                AudioSource newSource = AddAudio(OnShotAudioFiles[index]);
                newSource.loop = loop;
                newSource.Play();
            }
        }
    }

    //mute clips if sound is not enabled
    public bool isSound
    {
        set
        {
            int soundInt = (value) ? 1 : 0;
            PlayerPrefs.SetInt("sound", soundInt);
            // Mute is the inverse of the setting: true stores 1 and unmutes.
            SetAllAudioSources(!value);
        }
        // Any stored value other than 0 reads as on.
        get { return (PlayerPrefs.GetInt("sound", 1) == 0) ? false : true; }
    }

    public void SetAllAudioSources(bool val)
    {

        // Reaches only sources on this GameObject; musicManager polls isSound itself.
        AudioSource[] sources = this.GetComponents<AudioSource>();
        foreach (AudioSource source in sources)
        {
            source.mute = val;
        }
    }
}

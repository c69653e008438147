using UnityEngine;

public class musicManager : MonoBehaviour
{
    AudioSource musicAudio;

    void Start()
    {
        musicAudio = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Polled every frame so that the stored music setting (SoundManager.isSound) applies at once.
    /// </summary>
    private void Update()
    {
        if (SoundManager.current.isSound == false)
        {
            musicAudio.mute = true;
        }
        else
        {
            musicAudio.mute = false;
        }
    }

    
}

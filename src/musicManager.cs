using UnityEngine;

public class musicManager : MonoBehaviour
{
    AudioSource musicAudio;

    void Start()
    {
        musicAudio = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Polled every frame so that GlobalValues.isMusicON applies at once.
    /// </summary>
    private void Update()
    {
        if (GlobalValues.isMusicON == false)
        {
            musicAudio.mute = true;
        }
        else
        {
            musicAudio.mute = false;
        }
    }

    
}

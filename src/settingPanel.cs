/*
 * Settings panel. Start shows or hides the remove-ads objects once, by
 * MostUsedMethod.Instance.shouldShowRemoveAdsButton(). Update redraws the music and effects icons
 * each frame from SoundManager.current.isSound and GlobalValues.isSoundON. The public handlers
 * toggle those settings or scale panels with iTween over half a second, and each plays one-shot
 * clip 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class settingPanel : MonoBehaviour {
    public Image sound;
    public Image music;
    public Sprite[] Sound;
    public Sprite[] Music;
    public GameObject AdsPanel;
    public GameObject[] removeadsrelated;

    void Start()
    {
        if (MostUsedMethod.Instance.shouldShowRemoveAdsButton())
        {
            foreach (GameObject g in removeadsrelated)
            {
                g.SetActive(true);
            }
        }
        else
        {
            foreach (GameObject g in removeadsrelated)
            {
                g.SetActive(false);
            }
        }
    }

    void Update()
    {
        if (SoundManager.current.isSound)
        {
            // In both sprite arrays, index 0 shows on and index 1 shows off.
            music.sprite = Music[0];
        }
        else
        {
            music.sprite = Music[1];
        }

        if (GlobalValues.isSoundON)
        {
            sound.sprite = Sound[0];
        }
        else
        {
            sound.sprite = Sound[1];
        }

    }
    /// <summary>
    /// Buy and restore only log an error and play the clip; no purchase happens.
    /// </summary>
    public void onBuy()
    {
        Debug.LogError("you are not accessing inapppurchses");
        SoundManager.current.Play(0);
    }

    public void onRestore()
    {
        Debug.LogError("you are not accessing inapppurchses");
        SoundManager.current.Play(0);
    }
    public void onCancel()
    {
        // Scaling to zero hides the ads panel; onRemoveAds scales it back to full size.
        iTween.ScaleTo(AdsPanel, Vector3.zero, 0.5f);
        SoundManager.current.Play(0);

    }
    public void onRemoveAds()
    {
        iTween.ScaleTo(AdsPanel, Vector3.one, 0.5f);
        SoundManager.current.Play(0);

    }
    public void onSoundFX()
    {
        if (GlobalValues.isSoundON == true)
        {
            GlobalValues.isSoundON = false;
        }
        else
        {
            GlobalValues.isSoundON = true;
        }
        // The clip plays after the toggle, so switching effects off silences this click, since
        // Play checks isSoundON.
        SoundManager.current.Play(0);

    }
    public void onMusic()
    {
        if (SoundManager.current.isSound == true)
        {
            // Setting isSound also saves it to PlayerPrefs and mutes SoundManager's own sources;
            // the click then plays only if music ends up on.
            SoundManager.current.isSound = false;
        }
        else
        {
            SoundManager.current.isSound = true;
        }
        SoundManager.current.Play(0);

    }

    public void onBack()
    {
        // Shrinks this panel itself, not the ads panel.
        iTween.ScaleTo(gameObject, Vector3.zero, 0.5f);
        SoundManager.current.Play(0);

    }

}

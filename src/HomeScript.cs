/*
 * Main menu controller. Start shows the leaderboard button only when MostUsedMethod allows it, and
 * scales the title, play and setting objects in over 3 seconds. It also creates the music and ad
 * objects once per run; static flags and DontDestroyOnLoad keep them alive across scenes. Buttons
 * play sound 0 and open levels, settings, links, sharing or the leaderboard, and Escape quits.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class HomeScript : MonoBehaviour {

	public static bool isMusicPlaying = false;//is Playing Audio
	public GameObject adObj;
	public GameObject title,play,setting,music;

	public GameObject settingPanel;

	public static bool adsActive;//is Ad Shown

	public GameObject leaderboard;





	public void PlayGame(int i)
	{

		// Scores are static and still hold the last match's values.
		GlobalValues.RightScore = 0;
		GlobalValues.LeftScore = 0;

		SoundManager.current.Play (0, false);
		Application.LoadLevel (i);
	}

	void Start()
	{

		if (MostUsedMethod.Instance.shouldShowLeaderboard ()) {
			leaderboard.SetActive (true);
		} else {
			leaderboard.SetActive (false);
		}

		//Music
		if (!isMusicPlaying && GlobalValues.isMusicON) {
			// The flag is set first, so returning to the menu never spawns a second music object.
			isMusicPlaying = true;
			GameObject temp = (GameObject)Instantiate (music);
			DontDestroyOnLoad (temp);
			temp.name = "Music";
		}


		// A game scene may leave time scale at 0 after a pause or the resume panel.
		Time.timeScale = 1;
		iTween.ScaleTo (title, Vector3.one, 3);
		iTween.ScaleTo (play, Vector3.one, 3);
		iTween.ScaleTo (setting, Vector3.one, 3);


		// The ad object is guarded the same way, so there is only one persistent instance.
		if (!adsActive) {
			adsActive = true;
			GameObject temp = Instantiate (adObj, Vector3.zero, Quaternion.identity)as GameObject;
			DontDestroyOnLoad (temp);
			temp.name = "Admob";
		}



	}
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.Quit ();
		}
	}
	public void onSetting()
	{
		iTween.ScaleTo (settingPanel, Vector3.one, 0.5f);
		SoundManager.current.Play (0, false);
	}


	public void rateUs()
	{
		Application.OpenURL (MostUsedMethod.Instance.getRateUsLink ());
		SoundManager.current.Play (0, false);
	}
	public void onShare()
	{
		if (MostUsedMethod.isTakenAlread) {
			MostUsedMethod.Instance.shareMethod (string.Empty, string.Empty, false);
		} else {
			MostUsedMethod.Instance.shareMethod (string.Empty, string.Empty, true);
		}
	}

	public void ShowLeaderboard()
	{
		GameCenter.leaderBoard ();
		SoundManager.current.Play (0, false);
	}

	public void RestorePurchases()
	{
		Debug.LogError ("you are not accessing inapppurchses");
		SoundManager.current.Play (0, false);
	}

	public void RemoveAds()
	{
		Debug.LogError ("you are not accessing inapppurchses");
		SoundManager.current.Play (0, false);
	}







	public void likeUs()
	{
		Application.OpenURL (MostUsedMethod.Instance.getlikeUsLink ());
		SoundManager.current.Play (0, false);
	}
}

/*
 * Runs the match HUD and the end-of-match flow. Awake resets shared flags, panels and time scale,
 * shows an interstitial once goalCount has reached 2, and treats only the "two_AI" scene as single
 * mode. Update copies the static scores into the labels and pauses on Escape. A win handler
 * freezes the ball script and shows the result, then either offers the resume panel or runs
 * LoadHomeLevel. The resume path goes onResumeOK, WatchVideo, watch, which subscribes
 * videoAdWatched to VideoDone; on a watched video the left score drops by one and the scene
 * reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameCancas : MonoBehaviour {

	public Text LScore;
	public Text RScore;
	public Text GameStatus;
	public GameObject PauseCanvas;
	public GameObject endPanel;
	public ballKicking ballscript;
	public GameObject winningStatus;
	public GameObject resumePanel;
	public GameObject Players;
	private bool isSingleMode;
	/// <summary>
	/// Static, so it survives scene reloads; Awake clears it once it is 2 or more.
	/// </summary>
	public static int goalCount;
	/// <summary>
	/// Guards against starting a second rewarded video. WatchVideo clears it, and watch or
	/// videoAdWatched sets it back.
	/// </summary>
	public bool watchVideoEnable = true;

	public static GameCancas gc = null;

	void Awake()
	{
		if (goalCount >= 2) {
			goalCount = 0;
			Debug.Log ("InterShown");
			Ads_Script.current.ShowFullScreenAd ();
		}
		gc = this;
		GlobalValues.showedVideo_AD = false;
		GlobalValues.noNeedOfResume = false;
		Players.SetActive (true);
		resumePanel.SetActive (false);
		winningStatus.SetActive (false);
		ballscript.enabled = true;
		endPanel.SetActive (false);
		GlobalValues.Start = false;
		// Time scale is global and is not reset by loading a scene, so a reload after a pause or
		// the resume panel would otherwise start frozen.
		Time.timeScale = 1;
		PauseCanvas.SetActive (false);
		GameStatus.text = string.Empty;

		if (SceneManager.GetActiveScene ().name.Equals ("two_AI")) {
			isSingleMode = true;
		} else {
			isSingleMode = false;
		}
	}

	public void LeftPlayerWon()
	{
		Debug.Log ("leftwon");
		ballscript.enabled = false;
		if (isSingleMode) {
			GameStatus.text = "You Lose!";
		} else {
			GameStatus.text = "Red Wins";
		}
		GameStatus.color = new Color (0.9843137f, 0.42745098f, 0.44705883f, 1f);
		winningStatus.SetActive (true);
		MostUsedMethod.Instance.TakeScreenShotandSave ();

		// A resume is offered only when the human player loses in single mode and a rewarded video
		// is ready.
		if (isSingleMode) {
			if (Ads_Script.current.canShowRewardedVideoAd ()) {
				Players.SetActive (false);
				showResume ();
			} else {
				Players.SetActive (false);
				StartCoroutine (LoadHomeLevel ());
			}
		} else {
			Players.SetActive (false);
			StartCoroutine (LoadHomeLevel ());
		}
	}

	public void RightPlayerWon()
	{
		Debug.Log ("rightwon");
		ballscript.enabled = false;
		if (isSingleMode) {
			GameStatus.text = "You Won!";
		} else {
			GameStatus.text = "Blue Wins!";
		}
		GameStatus.color = new Color (0.5372549f, 0.8862745f, 1f, 1f);
		winningStatus.SetActive (true);
		MostUsedMethod.Instance.TakeScreenShotandSave ();

		if (isSingleMode) {
			// TotalWins is stored in PlayerPrefs, so the incremented count is what gets uploaded.
			GlobalValues.TotalWins++;
			GameCenter.uploadDataToGameCenter (GlobalValues.TotalWins);
		}
		Players.SetActive (false);
		StartCoroutine (LoadHomeLevel ());
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			PauseCanvas.SetActive (true);
			Time.timeScale = 0;
		}
		// Scores are read every frame, so any script that changes GlobalValues scores updates the
		// labels.
		LScore.text = GlobalValues.LeftScore.ToString ();
		RScore.text = GlobalValues.RightScore.ToString ();
	}

	public void onBack()
	{
		SceneManager.LoadScene (0);
	}

	void showResume()
	{
		resumePanel.SetActive (true);
		// Freezes physics and scaled-time motion while the resume choice is open.
		Time.timeScale = 0;
	}

	public void onResumeOK()
	{
		Debug.Log ("Ok");
		WatchVideo ();
		// The panel stays up, with its buttons, when no video could be started.
		resumePanel.SetActive (watchVideoEnable);
	}

	public void onResumeCancel()
	{
		// WaitForSeconds in LoadHomeLevel uses scaled time, so time must run again first.
		Time.timeScale = 1;
		resumePanel.SetActive (false);
		StartCoroutine (LoadHomeLevel ());
	}

	void resuming()
	{
		Time.timeScale = 1;
		// For example, with resumeBy 1 and a score of 3–1, the reloaded scene starts at 2–1
		// because the scores are static.
		if (GlobalValues.resumeBy == 1) {
			GlobalValues.LeftScore--;
		} else if (GlobalValues.resumeBy == 2) {
			GlobalValues.RightScore--;
		}
		GlobalValues.Start = false;
		Application.LoadLevel (Application.loadedLevelName);
	}

	IEnumerator LoadHomeLevel()
	{
		GlobalValues.noNeedOfResume = true;
		GlobalValues.showedVideo_AD = false;
		Ads_Script.current.ShowFullScreenAd ();
		endPanel.SetActive (true);
		yield return new WaitForSeconds (0f);
	}

	public void onRematch()
	{
		// Static scores would carry into the reloaded scene, so they are cleared first.
		GlobalValues.LeftScore = 0;
		GlobalValues.RightScore = 0;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}

	public void onMenu()
	{
		SceneManager.LoadScene (0);
	}

	public void onShare()
	{
		Time.timeScale = 1;
		if (MostUsedMethod.isTakenAlread) {
			MostUsedMethod.Instance.shareMethod (string.Empty, string.Empty, false);
		} else {
			MostUsedMethod.Instance.shareMethod (string.Empty, string.Empty, true);
		}
	}

	public void videoAdWatched(bool watched)
	{
		// A watched video sets resumeBy to 1, undoing the left side's last point through resuming.
		// Otherwise the match ends as usual.
		if (watched) {
			Players.SetActive (true);
			GlobalValues.resumeBy = 1;
			resuming ();
		} else {
			Players.SetActive (false);
			StartCoroutine (LoadHomeLevel ());
		}
		watchVideoEnable = true;
		// Unsubscribing here means a later VideoDone event cannot call this handler again.
		GoogleMobileAdsDemoScript.VideoDone -= videoAdWatched;
	}

	public void WatchVideo()
	{
		if (watchVideoEnable) {
			watchVideoEnable = false;
			Debug.Log ("Watch Video Now");
			watch ();
		}
	}

	public void watch()
	{
		if (Ads_Script.current.canShowRewardedVideoAd ()) {
			// The handler is attached before showing. If showing fails, it is detached and the
			// guard is reopened so the player can try again.
			GoogleMobileAdsDemoScript.VideoDone += videoAdWatched;
			bool shown = Ads_Script.current.ShowRewardedVideoAd ();
			if (!shown) {
				watchVideoEnable = true;
				GoogleMobileAdsDemoScript.VideoDone -= videoAdWatched;
				Debug.Log ("Sorry! cannot show advertisement at this time");
			}
		} else {
			watchVideoEnable = true;
			Debug.Log ("Sorry! no advertisement available at this time");
		}
	}
}

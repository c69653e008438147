/*
 * Holds static state shared by every script and across scene loads: scores, kick direction, ground
 * contact flags, ad and resume flags, and sound settings. RemoveAds and TotalWins are stored in
 * PlayerPrefs instead.
 */
using UnityEngine;

public class GlobalValues : MonoBehaviour {

	public static int LeftScore = 0;
	public static int RightScore = 0;
	public static bool Right = false;  //the direction in which ball has to be kick
	public static bool Left = true;
	public static bool Start;
	public static bool IsGoal;

	public static bool onGroundLeft1;
	public static bool onGroundLeft2;

	public static bool onGroundRight1;
	public static bool onGroundRight2;

	public static bool showedVideo_AD;
	public static bool noNeedOfResume;
	/// <summary>
	/// GameCancas.resuming reads this value: 1 takes a point from the left score, and 2 takes one
	/// from the right.
	/// </summary>
	public static int resumeBy;


	public static bool isSoundON = true;
	public static bool isMusicON = true;

	public static bool isAmazon = false;

	public static bool isAdsOn = true;

	public static bool videoAdFailed;
	public static bool videoAdViewed;
	public static bool unityAdFailed;

	public static int RemoveAds
	{
		get
		{
			// With no stored value, the result is 0 while isAdsOn is true and 1 otherwise.
			return PlayerPrefs.GetInt ("RemoveAds", isAdsOn ? 0 : 1);
		}

		set{
			PlayerPrefs.SetInt ("RemoveAds", value);
			PlayerPrefs.Save();
		}
	}

	public static int TotalWins
	{
		get
		{
			return PlayerPrefs.GetInt ("twins", 0);
		}

		set{
			PlayerPrefs.SetInt ("twins", value);
		}
	}

}

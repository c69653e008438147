using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, from the home screen to the ads.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void HomeScreenGrowsItsButtonsAndKeepsOneMusicAndOneAdObject()
    {
        // At 1.5 seconds the title should be partway through growing, with its x scale between 0.4
        // and 0.6.
        Run("wait 1.5");
        Assert.InRange(GameObject.Find("Title").transform.localScale.x, 0.4f, 0.6f);
        // After 3.1 seconds in all, every grow has finished at scale 1, compared to three decimal
        // places.
        Run("wait 1.6");
        foreach (string name in new[] { "Title", "Play", "Setting" })
        {
            Assert.Equal(1f, GameObject.Find(name).transform.localScale.x, 3);
        }
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("Leaderboard"));
        Assert.True(Get<AudioSource>("Music").isPlaying);
        // Going to a match and back Home loads the home scene a second time; the counts below
        // expect that reload to leave a single music object and a single ad object.
        Run("tap Home PlayGame 1", "tap GameCanvas onMenu", "wait 0.1");
        Assert.Equal(1, Engine.objects.Count(g => g.name == "Music"));
        Assert.Equal(1, Engine.objects.Count(g => g.name == "Admob"));
        // Escape on the home screen ends the program, seen through Engine.quit.
        Run("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayZeroesTheScoresAndLoadsTheChosenScene()
    {
        // These scores are left over from an earlier match, and Play must set both back to zero.
        GlobalValues.LeftScore = 3;
        GlobalValues.RightScore = 2;
        Run("tap Home PlayGame 2");
        Assert.Equal(0, GlobalValues.LeftScore + GlobalValues.RightScore);
        // Play should print the click sound exactly once.
        Assert.Equal(1, Printed("[speaker] click"));
        Assert.Equal("two_AI", SceneManager.GetActiveScene().name);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void APressOpensTheLegsAndPushesAGroundedPlayerAtTheBall()
    {
        // The Ground contact with the leg grounds Right1, and the push below depends on it.
        Run("tap Home PlayGame 1", "enter Ground Right1Leg1");
        Rigidbody2D body = Get<Rigidbody2D>("Right1");
        Vector2 before = body.velocity;
        // Pressing should turn on both leg motors and widen the hinge limits to plus and minus 20
        // degrees.
        Run("tap Right1 HitTheBall");
        HingeJoint2D leg1 = Get<HingeJoint2D>("Right1Leg1"), leg2 = Get<HingeJoint2D>("Right1Leg2");
        Assert.True(leg1.useMotor && leg2.useMotor);
        Assert.Equal(20f, leg1.limits.max);
        Assert.Equal(-20f, leg2.limits.min);
        // The push runs along (-6, 3) with length 6. The length of (-6, 3) is about 6.708, so the
        // push is about (-5.367, 2.683), added to the velocity held before the press.
        Vector2 atTheBall = new Vector2(-6, 3).normalized * 6;
        Assert.Equal(before.x + atTheBall.x, body.velocity.x, 3);
        Assert.Equal(before.y + atTheBall.y, body.velocity.y, 3);
        // Release turns both motors off and closes the limits back to 0.
        Run("tap Right1 ButtonRelease");
        Assert.False(leg1.useMotor || leg2.useMotor);
        Assert.Equal(0f, leg1.limits.max);
        Assert.Equal(0f, leg2.limits.min);
    }

    [Fact]
    public void TheComputerPressesTheLeftPairOnlyInTwoAI()
    {
        // In two_AI the left pair must be pressed and released within 150 frames; in scene 1 it
        // must never be pressed.
        Run("tap Home PlayGame 2");
        Assert.Equal(0, Presses(150));
        Run("tap GameCanvas onMenu", "tap Home PlayGame 1");
        Assert.Equal(-1, Presses(150));
    }

    /// <summary>How many times the left pair was pressed together; -1 when never.</summary>
    static int Presses(int frames)
    {
        // Presses steps the engine one frame at a time. On every frame it asserts that both left
        // legs share one motor state and that no right leg motor runs.
        HingeJoint2D left1 = Get<HingeJoint2D>("Left1Leg1"), left2 = Get<HingeJoint2D>("Left2Leg1");
        HingeJoint2D right1 = Get<HingeJoint2D>("Right1Leg1"), right2 = Get<HingeJoint2D>("Right2Leg1");
        int presses = 0, releases = 0;
        // was takes left1.useMotor after each body, so each frame compares the new motor state
        // with the one before: off to on counts a press, on to off a release.
        for (bool was = false; frames > 0; frames--, was = left1.useMotor)
        {
            Engine.Step();
            Assert.Equal(left1.useMotor, left2.useMotor);
            Assert.False(right1.useMotor || right2.useMotor);
            presses += left1.useMotor && !was ? 1 : 0;
            releases += !left1.useMotor && was ? 1 : 0;
        }
        // Returns 0 only when both a press and a release were seen, so a press still held at the
        // end gives -1.
        return presses > 0 && releases > 0 ? 0 : -1;
    }

    [Fact]
    public void ContactsPushTheBallAndTellThePlayersWhereTheGroundIs()
    {
        Run("tap Home PlayGame 1", "hit Ball Right1");
        Rigidbody2D ball = Get<Rigidbody2D>("Ball");
        Vector2 away = new Vector2(-6, 3).normalized * 500 * Time.fixedDeltaTime;
        Assert.Equal(away.x, ball.velocity.x, 3);
        Assert.Equal(away.y, ball.velocity.y, 3);
        Assert.Equal(1, Printed("[speaker] ball hit"));
        // With Left1Leg1 moving up at 4, leaving the ball should lower the ball's vertical
        // velocity by exactly 10 and print the leg-hit sound once.
        Get<Rigidbody2D>("Left1Leg1").velocity = new Vector2(0, 4);
        Run("wait 0.3", "leave Ball Left1Leg1");
        Assert.Equal(away.y - 10, ball.velocity.y, 3);
        Assert.Equal(1, Printed("[speaker] leg hit"));
        // At quarter speed, a second hit on the ball, this time from Right2, should print no
        // further ball-hit sound.
        Time.timeScale = 0.25f;
        Run("wait 0.3", "hit Ball Right2");
        Assert.Equal(1, Printed("[speaker] ball hit"));

        // Ground under a leg sets onGround and ground under the body sets offGround. The leg
        // contact also sets Left1's upward velocity to 5.
        Run("enter Ground Left1Leg1", "enter Ground Left2");
        PlayerMovement left1 = Get<PlayerMovement>("Left1"), left2 = Get<PlayerMovement>("Left2");
        Assert.True(left1.onGround && left2.offGround);
        Assert.Equal(5f, Get<Rigidbody2D>("Left1").velocity.y, 3);
        // Exiting Ground clears both flags.
        Run("exit Ground Left1Leg1", "exit Ground Left2");
        Assert.False(left1.onGround || left2.offGround);
    }

    [Fact]
    public void AGoalCountsOnceSlowsPlayAndReloadsWithTheScoreKept()
    {
        // The ball enters the right net twice, yet the left score rises by one only.
        Run("tap Home PlayGame 1", "enter NetRight Ball", "enter NetRight Ball");
        Assert.Equal(1, GlobalValues.LeftScore);
        // A left goal colours GoalText with red 251/255; a right goal uses 137/255.
        Assert.Equal(251f / 255f, Get<Text>("GoalText").color.r, 3);
        Assert.Equal(0.25f, Time.timeScale);
        // goalCount is still 0 at 3.9 seconds and 1 at 4.1, so the reload after a goal falls
        // between them. After it the score shows, GoalText is gone and time is back to 1.
        Run("wait 3.9");
        Assert.Equal(0, GameCancas.goalCount);
        Run("wait 0.2");
        Assert.Equal(1, GameCancas.goalCount);
        Assert.Equal("1", Get<Text>("LScore").text);
        Assert.False(Shown("GoalText"));
        Assert.Equal(1f, Time.timeScale);

        Run("enter NetLeft Ball");
        Assert.Equal(137f / 255f, Get<Text>("GoalText").color.r, 3);
        // No video has printed before the second reload. Once that reload passes, one prints and
        // goalCount is back to 0.
        Assert.Equal(0, Printed("[ad] video"));
        Run("wait 4.1");
        Assert.Equal("1", Get<Text>("RScore").text);
        Assert.Equal(1, Printed("[ad] video"));
        Assert.Equal(0, GameCancas.goalCount);
    }

    [Fact]
    public void AWinAgainstTheComputerEndsTheMatchAndIsReported()
    {
        // The computer has 4, and a left-net goal gives the player the right side's fifth, a win
        // in two_AI.
        Run("tap Home PlayGame 2");
        GlobalValues.RightScore = 4;
        Run("enter NetLeft Ball", "wait 4.1");
        Assert.Equal("You Won!", Get<Text>("GameStatus").text);
        // 0.5372549 is 137/255.
        Assert.Equal(0.5372549f, Get<Text>("GameStatus").color.r, 3);
        // The win saves a screenshot under MostUsedMethod.screenShotName in the persistent data
        // folder.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, MostUsedMethod.screenShotName)));
        Assert.False(Shown("Players"));
        Assert.True(Shown("EndPanel"));
        Assert.Equal(1, Printed("[ad] video"));
        // TotalWins reaches 1, and the leaderboard opened from Home prints 1 as the best reported
        // score.
        Assert.Equal(1, GlobalValues.TotalWins);
        Run("tap GameCanvas onMenu", "tap Home ShowLeaderboard");
        Assert.Equal(1, Printed("[Game Center] " + GameCenter.leaderboardID + " best 1"));
    }

    [Fact]
    public void AVideoWatchedToTheEndTakesBackAPointAndPlaysOn()
    {
        LoseAgainstTheComputer();
        Run("tap GameCanvas onResumeOK");
        Assert.Equal(1, Printed("[ad] rewardedVideo"));
        Run("wait 0.1");
        Assert.Equal("two_AI", SceneManager.GetActiveScene().name);
        Assert.Equal("4", Get<Text>("LScore").text);
        Assert.True(Shown("Players"));
        Assert.Equal(1f, Time.timeScale);
    }

    internal static void LoseAgainstTheComputer()
    {
        // The computer's left side at 4 scores through the right net for its fifth goal. The
        // 4.1-second wait passes the reload so the result is in place.
        Run("tap Home PlayGame 2");
        GlobalValues.LeftScore = 4;
        Run("enter NetRight Ball", "wait 4.1");
    }

    [Fact]
    public void TheEndPanelSharesRematchesAndGoesHome()
    {
        Run("tap Home PlayGame 1");
        GlobalValues.RightScore = 4;
        // The right side reaches five in scene 1. onShare then takes one screenshot and opens the
        // share link.
        Run("enter NetLeft Ball", "wait 4.1", "tap GameCanvas onShare");
        Assert.Equal(1, Printed("[screenshot]"));
        Assert.Equal(1, Printed("[browser] " + MostUsedMethod.shareLink));
        // Rematch zeroes the scores and reloads two without the end panel; onMenu then goes Home.
        Run("tap GameCanvas onRematch");
        Assert.Equal(0, GlobalValues.RightScore);
        Assert.Equal("two", SceneManager.GetActiveScene().name);
        Assert.False(Shown("EndPanel"));
        Run("tap GameCanvas onMenu");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EscapePausesAMatchAndThePauseMenuResumesOrGoesHome()
    {
        // Escape during a match keeps the scene and opens PauseCanvas with time stopped. Resume
        // closes it and sets speed back to 1.
        Run("tap Home PlayGame 1", "wait 1", "key Escape");
        Assert.Equal("two", SceneManager.GetActiveScene().name);
        Assert.True(Shown("PauseCanvas"));
        Assert.Equal(0f, Time.timeScale);
        Run("tap PauseCanvas Resume");
        Assert.False(Shown("PauseCanvas"));
        Assert.Equal(1f, Time.timeScale);
        Run("key Escape", "tap PauseCanvas Menu");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        // From the pause, onBack leads Home with time back at 1.
        Run("tap Home PlayGame 1", "key Escape", "tap GameCanvas onBack", "wait 0.1");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SettingsScaleInAndFlipTheSoundAndTheMusic()
    {
        // The setting panel grows to scale 1 in 0.5 seconds, and the ads panel opens the same way.
        Run("tap Home onSetting", "wait 0.5");
        Assert.Equal(1f, GameObject.Find("SettingPanel").transform.localScale.x, 3);
        Run("tap SettingPanel onRemoveAds", "wait 0.5");
        Assert.Equal(1f, GameObject.Find("AdsPanel").transform.localScale.x, 3);
        // Each of the four purchase buttons prints the same refusal, so RemoveAds stays 0 and its
        // button stays shown.
        Run("tap SettingPanel onBuy", "tap SettingPanel onRestore", "tap Home RemoveAds", "tap Home RestorePurchases");
        Assert.Equal(4, Printed("you are not accessing inapppurchses"));
        Assert.Equal(0, GlobalValues.RemoveAds);
        Assert.True(Shown("RemoveAds"));
        // Cancel and Back shrink both panels to scale 0.
        Run("tap SettingPanel onCancel", "tap SettingPanel onBack", "wait 0.5");
        Assert.Equal(0f, GameObject.Find("AdsPanel").transform.localScale.x, 3);
        Assert.Equal(0f, GameObject.Find("SettingPanel").transform.localScale.x, 3);

        // Each button flips its setting once, shows the off icon and mutes the music.
        Run("tap SettingPanel onSoundFX", "tap SettingPanel onMusic");
        Assert.Equal("Sound off", Get<Image>("SoundIcon").sprite.name);
        Assert.Equal("Music off", Get<Image>("MusicIcon").sprite.name);
        Assert.True(Get<AudioSource>("Music").mute);
        Run("key Escape");
        // Restart resets the statics but leaves the data folder, so the music that is still muted
        // afterwards should come from stored settings.
        Restart();
        Run("wait 0.1");
        Assert.True(Get<AudioSource>("Music").mute);
        Run("tap SettingPanel onMusic");
        Assert.False(Get<AudioSource>("Music").mute);
        // With sound effects off, the ball's AudioSource is muted in the match.
        GlobalValues.isSoundON = false;
        Run("tap Home PlayGame 1", "wait 0.1");
        Assert.True(Get<AudioSource>("Ball").mute);
    }

    [Fact]
    public void OneShotsPlayByIndexOneAtATimeAndNotWhileTheSoundEffectsOrTheMusicAreOff()
    {
        // The click is still playing when Play(1) is called, so the ball-hit sound does not start.
        // After 0.3 seconds the leg-hit sound plays.
        SoundManager.current.Play(0);
        SoundManager.current.Play(1);
        Assert.Equal(1, Printed("[speaker] click"));
        Assert.Equal(0, Printed("[speaker] ball hit"));
        Run("wait 0.3");
        SoundManager.current.Play(2);
        Assert.Equal(1, Printed("[speaker] leg hit"));
        // Clearing either GlobalValues.isSoundON or SoundManager's own isSound stops the one-shot
        // from printing, so the click count stays at 1.
        GlobalValues.isSoundON = false;
        Run("wait 0.3");
        SoundManager.current.Play(0);
        GlobalValues.isSoundON = true;
        SoundManager.current.isSound = false;
        Run("wait 0.3");
        SoundManager.current.Play(0);
        Assert.Equal(1, Printed("[speaker] click"));
    }

    [Fact]
    public void TheCameraFitsTheFieldBetweenTheNets()
    {
        Run("tap Home PlayGame 1", "wait 0.1");
        // On the 1280 by 720 screen, oneBrickWidth is 2 × 1280 / 720 ≈ 3.556, so the expected
        // orthographic size is 20 / 3.556 = 5.625.
        float oneBrickWidth = 5 * 2.0f * Screen.width / Screen.height / 5;
        Assert.Equal((18 + 2) / oneBrickWidth, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void RateAndLikeOpenTheirPagesWithAClick()
    {
        // The 0.3-second wait lets the first click finish, so the second tap's click prints too,
        // giving 2.
        Run("tap Home rateUs", "wait 0.3", "tap Home likeUs");
        Assert.Equal(1, Printed("[browser] https://play.google.com/store/apps/details?id=" + MostUsedMethod.packageName));
        Assert.Equal(1, Printed("[browser] " + MostUsedMethod.likeUsLink));
        Assert.Equal(2, Printed("[speaker] click"));
        // With isAmazon set, rate opens the Amazon store page for the same package.
        GlobalValues.isAmazon = true;
        Run("tap Home rateUs");
        Assert.Equal(1, Printed("[browser] https://www.amazon.com/gp/mas/dl/android?p=" + MostUsedMethod.packageName));
    }

    [Fact]
    public void ShareFromHomeTakesOneScreenshotThenReusesIt()
    {
        // Two shares should take one screenshot and open the share link twice.
        Run("tap Home onShare", "tap Home onShare");
        Assert.Equal(1, Printed("[screenshot]"));
        Assert.Equal(2, Printed("[browser] " + MostUsedMethod.shareLink));
    }

    [Fact]
    public void TheLeaderboardShowsTheReportedScore()
    {
        GameCenter.uploadDataToGameCenter(3);
        Run("tap Home ShowLeaderboard");
        Assert.Equal(1, Printed("[Game Center] " + GameCenter.leaderboardID + " best 3"));
        GameCenter.showAchievements();
        Assert.Equal(1, Printed("[Game Center] achievements"));
    }

    [Fact]
    public void AdsShowUntilRemovedAndVideosReportWatched()
    {
        // A short wait runs the home scene before the ad calls.
        Run("wait 0.1");
        bool? watched = null;
        GoogleMobileAdsDemoScript.VideoDone += w => watched = w;
        Assert.True(Ads_Script.current.ShowRewardedVideoAd());
        Run("wait 0.1");
        Assert.True(watched);
        // Of the two full-screen calls, only the one made before RemoveAds is set to 1 prints a
        // video.
        Ads_Script.current.ShowFullScreenAd();
        GlobalValues.RemoveAds = 1;
        Ads_Script.current.ShowFullScreenAd();
        Assert.Equal(1, Printed("[ad] video"));
    }
}

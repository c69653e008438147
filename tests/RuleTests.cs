/*
 * Checks the edge cases of the match and ad rules through the same host commands: the fifth goal
 * for either side, repeated or failed rewarded videos, the ads switch, and how players behave on
 * press and release. GlobalValues scores are set just before a goal so that a single goal ends the
 * match.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches that the game's features rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Both sides are at 4, and a doubled net entry scores only once, so the total is 9. A match
    /// ending in scene 1 shows the end panel at quarter speed, while a loss to the computer in
    /// scene 2 stops time at the resume panel.
    /// </summary>
    [Theory]
    [InlineData(1, "NetRight", "Red Wins", "EndPanel")]
    [InlineData(1, "NetLeft", "Blue Wins!", "EndPanel")]
    [InlineData(2, "NetRight", "You Lose!", "ResumePanel")]
    public void FiveGoalsEndTheMatchForEitherSideOnce(int scene, string net, string status, string panel)
    {
        Run("tap Home PlayGame " + scene);
        GlobalValues.LeftScore = GlobalValues.RightScore = 4;
        Run("enter " + net + " Ball", "enter " + net + " Ball", "wait 4.1");
        Assert.Equal(9, GlobalValues.LeftScore + GlobalValues.RightScore);
        Assert.Equal(status, Get<Text>("GameStatus").text);
        Assert.True(Shown(panel));
        Assert.False(Shown("Players"));
        Assert.Equal(panel == "ResumePanel" ? 0f : 0.25f, Time.timeScale);
    }

    [Fact]
    public void RepeatedTapsStartOneVideoAndAVideoNotWatchedEndsTheMatch()
    {
        JobTests.LoseAgainstTheComputer();
        // Two taps should start a single video. The Skipped result passed straight to
        // HandleShowResult keeps the computer's fifth goal and leads to the end panel.
        GameCancas.gc.onResumeOK();
        GameCancas.gc.onResumeOK();
        Assert.Equal(1, Printed("[ad] rewardedVideo"));
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().HandleShowResult(ShowResult.Skipped);
        Run("wait 0.1");
        Assert.Equal(5, GlobalValues.LeftScore);
        Assert.True(Shown("EndPanel"));
        Assert.False(Shown("Players"));
    }

    [Fact]
    public void WithoutAVideoTheResumeButtonSaysSoAndCancelOrALossGoesToTheEndPanel()
    {
        JobTests.LoseAgainstTheComputer();
        Ads_Script.current.rewardedPlacement = "none";
        Run("tap GameCanvas onResumeOK");
        Assert.Equal(1, Printed("Sorry! no advertisement available at this time"));
        Assert.True(GameCancas.gc.watchVideoEnable);
        Assert.True(Shown("ResumePanel"));
        Run("tap GameCanvas onResumeCancel");
        Assert.True(Shown("EndPanel"));
        Assert.Equal(1f, Time.timeScale);
        // After a rematch, a second loss goes straight to the end panel with no resume offer.
        Run("tap GameCanvas onRematch");
        GlobalValues.LeftScore = 4;
        Run("enter NetRight Ball", "wait 4.1");
        Assert.True(Shown("EndPanel"));
        Assert.False(Shown("ResumePanel"));
    }

    [Fact]
    public void RemoveAdsFollowsTheAdsSwitchUntilAValueIsStored()
    {
        // With the ads switch off and no stored value, the RemoveAds button is hidden and no ad
        // prints. Storing RemoveAds as 0 brings the ad back.
        GlobalValues.isAdsOn = false;
        Run("wait 0.1");
        Assert.False(Shown("RemoveAds"));
        Ads_Script.current.ShowFullScreenAd();
        Assert.Equal(0, Printed("[ad]"));
        GlobalValues.RemoveAds = 0;
        Ads_Script.current.ShowFullScreenAd();
        Assert.Equal(1, Printed("[ad] video"));
    }

    [Fact]
    public void APressIsIgnoredUntilTheReleaseAndTheLeanKeepsItsSideNearTheBall()
    {
        Run("tap Home PlayGame 1", "enter Ground Left2Leg1");
        Rigidbody2D body = Get<Rigidbody2D>("Left2");
        // Left2 is tilted to 340 degrees with the ball at x = -2. The press should raise Left2's
        // angular velocity and give Right2 a negative one.
        body.transform.eulerAngles = new Vector3(0, 0, 340);
        GameObject.Find("Ball").transform.position = new Vector3(-2, 3, 0);
        float turning = body.angularVelocity;
        Run("tap Left2 HitTheBall");
        Vector2 pushed = body.velocity;
        Assert.True(body.angularVelocity > turning);
        Assert.True(Get<Rigidbody2D>("Right2").angularVelocity < 0);
        // A second press before the release adds no vertical push.
        Run("tap Left2 HitTheBall");
        Assert.Equal(pushed.y, body.velocity.y, 3);

        Run("tap Left2 ButtonRelease");
        // With the ball at x = 0, the press adds no turn and pushes harder upward than the first
        // one.
        GameObject.Find("Ball").transform.position = new Vector3(0, 3, 0);
        turning = body.angularVelocity;
        Run("tap Left2 HitTheBall");
        Assert.Equal(turning, body.angularVelocity, 3);
        Assert.True(body.velocity.y > pushed.y);
    }

    [Fact]
    public void PlayerOneHopsOnlyWhenGroundedAndNotPressed()
    {
        // While the press is held, player one gets no hop for 3.1 seconds. After the release it
        // gains at least 12 in upward velocity within the next 3.1.
        Run("tap Home PlayGame 1", "enter Ground Left1Leg1", "tap Left1 HitTheBall");
        Rigidbody2D body = Get<Rigidbody2D>("Left1");
        float held = body.velocity.y;
        Run("wait 3.1");
        Assert.Equal(held, body.velocity.y, 3);
        Run("tap Left1 ButtonRelease", "wait 3.1");
        Assert.True(body.velocity.y >= held + 6 * 2f);
    }
}

/*
 * Checks each menu's behaviour through the host: the splash video, the daily reward clock kept in
 * PlayerPrefs, the FPS counter, the mode panels, the pause and end-of-match dialogs, rating, and
 * the break-time purchase. Tests set statics or PlayerPrefs, open a menu prefab with Host.Open,
 * click by name, and read the scene, PlayerPrefs and the captured console lines.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void SplashPlaysTheVideoThenStartsTheGame()
    {
        Host.Open("Menus/SplashMenu");
        VideoPlayer video = Get<VideoPlayer>("videoPlayer");
        Assert.True(video.isPrepared && video.isPlaying);
        Assert.Same(video.texture, Get<RawImage>("rawImage").texture);
        Assert.Null(Find("logo"));
        // The UI-tagged object is reached by tag, and its first child through the transform,
        // because Find skips inactive objects. That child is expected to be inactive.
        Assert.False(GameObject.FindGameObjectWithTag("UI").transform.GetChild(0).gameObject.activeSelf);
        Click("ReloadButton");
        Assert.True(Printed("SceneManager.LoadScene: 0"));

        // The game start event must fire between 4.9 and 5.1 of total run time: it is absent after
        // the first run and present after the second.
        Engine.Run(4.9f);
        Assert.False(Printed("Game Start"));
        Engine.Run(0.2f);
        Assert.True(Printed("Analytics.CustomEvent: Game Start Start=1"));
        Assert.True(Find("AdsPanel").activeSelf);
        Assert.Null(Find("SplashMenu"));
    }

    [Fact]
    public void DailyRewardIsLockedForADayThenClaimedOnce()
    {
        Host.Open("Menus/MainMenu");
        // With no PlayDate stored, the wait starts now. Nearly a full day is shown, the button is
        // grey and refuses clicks, and PlayDate holds the current time.
        Assert.StartsWith("Time : 23 : 59 : 5", TextOf("remainingTime"));
        Assert.Equal(Color.grey, Get<Image>("dailyChallengeButton").color);
        Assert.False(Host.Click("dailyChallengeButton"));
        Assert.True(StoredJustNow("PlayDate"));
    }

    /// <summary>
    /// Parses the stored text with DateTime.Parse in the current culture, matching the ToString
    /// used to write it, and allows up to a minute of drift.
    /// </summary>
    static bool StoredJustNow(string key) { return (DateTime.Now - DateTime.Parse(PlayerPrefs.GetString(key))).TotalMinutes < 1; }

    /// <summary>
    /// Worked cases: -1439 minutes leaves one minute of the day, shown as 0 hours, 0 minutes and
    /// some seconds. At -1441 minutes the day is past, so the reward is available.
    /// </summary>
    [Theory]
    [InlineData(-24 * 60 + 1, "Time : 0 : 0 : ")]
    [InlineData(-24 * 60 - 1, "Reward Available")]
    public void DailyRewardUnlocksAfterAWholeDay(int minutes, string shown)
    {
        PlayerPrefs.SetString("PlayDate", DateTime.Now.AddMinutes(minutes).ToString());
        Host.Open("Menus/MainMenu");
        Assert.StartsWith(shown, TextOf("remainingTime"));
    }

    [Fact]
    public void ClaimingRestartsTheWaitAndClearingForgetsIt()
    {
        // Two days ago is well past the wait, so the first click claims the reward.
        PlayerPrefs.SetString("PlayDate", DateTime.Now.AddDays(-2).ToString());
        Host.Open("Menus/MainMenu");
        Click("dailyChallengeButton");
        Assert.True(Printed("Analytics.CustomEvent: DailyBonus"));
        Assert.True(StoredJustNow("PlayDate"));
        Assert.StartsWith("Time : 23 : 59 :", TextOf("remainingTime"));
        Assert.False(Get<Button>("dailyChallengeButton").enabled);

        // Only NextDate is cleared. PlayDate and the shown wait stay as the claim left them.
        PlayerPrefs.SetString("NextDate", DateTime.Now.AddDays(-3).ToString());
        Click("ClearRewardsButton");
        Assert.Equal("", PlayerPrefs.GetString("NextDate"));
        Assert.True(StoredJustNow("PlayDate"));
        Assert.StartsWith("Time : 23 : 59 :", TextOf("remainingTime"));
    }

    [Fact]
    public void FpsCounterShowsTheRateEveryHalfSecond()
    {
        Host.Open("Menus/MainMenu");
        Assert.Equal(60, Application.targetFrameRate);
        Engine.Run(0.55f);
        Assert.Equal("FPS = 60.00", TextOf("FPS"));
    }

    [Theory]
    [InlineData(GameConstants.GameMode.QUICK_MATCH, true, false, false)]
    [InlineData(GameConstants.GameMode.TOURNAMENT, true, true, true)]
    [InlineData(GameConstants.GameMode.WORLDCUP, false, false, true)]
    [InlineData(GameConstants.GameMode.SUDDEN_DEATH, false, true, false)]
    public void ModePanelsFollowTheCurrentMode(GameConstants.GameMode mode, bool quick, bool tournament, bool worldCup)
    {
        GameConstants.mode = mode;
        Host.Open("Menus/MainMenu");
        // Arrays compare element by element, so one assertion checks which of the three panels are
        // active for the mode.
        Assert.Equal(new[] { quick, tournament, worldCup }, new[] { Find("quickMode") != null, Find("tournamentMode") != null, Find("worldCupMode") != null });
    }

    [Fact]
    public void PauseFreezesTheMatchUntilResumed()
    {
        // Sound effects are started before pausing, so the test can see pause stop them and resume
        // restart them, while the background music does the reverse.
        Get<AudioSource>("SoundEffects").Play();
        Host.Open("Menus/PauseMenu");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(AdConstants.States.OnPause, AdConstants.currentState);
        Assert.False(Get<AudioSource>("SoundEffects").isPlaying);
        Assert.True(Get<AudioSource>("BackgroundMusic").isPlaying);
        Click("MoreGamesButton");
        Assert.True(Printed("AdController.ChangeState: OnMoreGames"));
        Click("ResumeButton");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get<AudioSource>("SoundEffects").isPlaying);
        Assert.False(Get<AudioSource>("BackgroundMusic").isPlaying);
        Assert.Null(Find("PauseMenu"));

        Host.Open("Menus/PauseMenu");
        // Restart must itself restore timeScale to 1, since the reopened pause menu set it to 0.
        Click("RestartButton");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Printed("SceneManager.LoadScene: GamePlay"));
    }

    [Fact]
    public void EndingTheMatchAsksThenCountsALoss()
    {
        Host.Open("Menus/PauseMenu");
        Click("EndMatchButton");
        Assert.Equal("quitting match will result in loss of match?", TextOf("description"));
        Assert.NotNull(Find("CloseButton"));
        Assert.Null(Find("coinWidget"));
        Click("ConfirmButton");
        Assert.Equal(GameConstants.Winner.AI, GameConstants.winner);
        // The default QUICK_MATCH mode set in HostTest's constructor decides which end menu
        // appears.
        Assert.NotNull(Find("QuickMatchEndMenuManager"));
        Assert.Null(Find("PauseMenu"));
        Assert.Null(Find("AlertDialog"));
    }

    [Theory]
    [InlineData(GameConstants.GameMode.TOURNAMENT, "KOMatchEndMenuManager")]
    [InlineData(GameConstants.GameMode.WORLDCUP, "WCMatchEndMenuManager")]
    [InlineData(GameConstants.GameMode.SUDDEN_DEATH, "KOMatchEndMenuManager")]
    public void EachModeHasItsEndMenu(GameConstants.GameMode mode, string endMenu)
    {
        GameConstants.mode = mode;
        Host.Open("Menus/PauseMenu");
        Click("EndMatchButton", "ConfirmButton");
        Assert.NotNull(Find(endMenu));
    }

    [Fact]
    public void ClosingTheDialogKeepsTheMatchGoing()
    {
        Host.Open("Menus/PauseMenu");
        Click("EndMatchButton", "CloseButton");
        Assert.NotNull(Find("PauseMenu"));
        Assert.Null(Find("AlertDialog"));
        Click("EndMatchButton", "ConfirmButton");
        // Engine.Roots is searched instead of Find, because Find returns only the first match.
        // Exactly one end menu must exist after the dialog was closed and reopened.
        Assert.Single(Engine.Roots(), o => o.name == "QuickMatchEndMenuManager");
    }

    [Fact]
    public void RateUsOpensTheStoreOrWaits()
    {
        Host.Open("Menus/RateUsMenu");
        Click("LaterButton");
        Assert.Null(Find("RateUsMenu"));
        Assert.Equal(0, PlayerPrefs.GetInt("RatedApp"));

        Host.Open("Menus/RateUsMenu");
        Click("RateNowButton");
        Assert.True(Printed("Application.OpenURL: https://play.google.com/store/apps/details?id=" + AdConstants.packageName));
        Assert.Equal(1, PlayerPrefs.GetInt("RatedApp"));
        Assert.Null(Find("RateUsMenu"));
    }

    [Fact]
    public void BreakTimeDialogScalesInFreezesAndCloses()
    {
        Host.Open("SubMenus/BreakTimeDialog");
        // The body starts scaled down and has grown back to 1 after the 0.6 run, even though the
        // dialog holds timeScale at 0.
        Assert.True(Find("alertBoxBody").transform.localScale.x < 0.1f);
        Engine.Run(0.6f);
        Assert.Equal(1, Find("alertBoxBody").transform.localScale.x);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(AdConstants.States.OnHalfSummaryMenu, AdConstants.currentState);

        Click("ConfirmPurchaseButton");
        // Billing.paid is false from HostTest's constructor, so the purchase fails and the dialog
        // stays open.
        Assert.True(Printed("was not paid"));
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.NotNull(Find("BreakTimeDialog"));

        Click("CloseButton");
        Assert.NotNull(Find("RoundUpScoringMenu"));
        Assert.Null(Find("BreakTimeDialog"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PaidPurchaseRemovesTheAds()
    {
        // When payment succeeds, the purchase stores RemoveAds and moves on to the scoring menu
        // without a Close click.
        Billing.paid = true;
        Host.Open("SubMenus/BreakTimeDialog");
        Click("ConfirmPurchaseButton");
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.NotNull(Find("RoundUpScoringMenu"));
        Assert.Null(Find("BreakTimeDialog"));
    }

    [Fact]
    public void StadiumSelectStartsTheFight()
    {
        Host.Open("Menus/StadiumSelectMenu");
        Click("FightButton");
        Assert.True(Printed("UFE.StartGame: Boxer 27 vs Boxer 0"));
        Assert.NotNull(Find("Battle"));
        Assert.Null(Find("StadiumSelectMenu"));
    }
}

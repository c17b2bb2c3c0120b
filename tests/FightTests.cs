/*
 * Drives the fight flow from the versus menu through the warm-up into the battle, and checks the
 * map tutorials by level. Tests set statics or PlayerPrefs, go through WarmUp or Fight, advance
 * the engine with Run and Frame, and then check the scene and the captured console lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests : HostTest
{
    /// <summary>
    /// Every fight path starts here. What the test set beforehand decides which flow the fight
    /// button leads into.
    /// </summary>
    void WarmUp()
    {
        Host.Open("Menus/VersusMenu");
        Click("FightButton");
    }

    [Fact]
    public void WarmUpPlaysTheCutsceneThenTheFight()
    {
        WarmUp();
        Assert.Null(Find("Header"));
        Assert.Same(BackgroundMusicController.instance.CrowedSound, Get<AudioSource>("BackgroundMusic").clip);
        // Runs add up on the same engine, so these checkpoints fall at totals of 15.6, 35.7 and
        // 54.7, and StartGame must only appear at the last.
        Engine.Run(15.6f);
        Assert.Equal("Boxer 27", TextOf("player1Name"));
        Assert.Equal("Entrance1", GameObject.FindGameObjectWithTag("Player1").GetComponent<Animator>().playing);
        Engine.Run(20.1f);
        Assert.Equal("Boxer 1", TextOf("player2Name"));
        Assert.False(Printed("UFE.StartGame"));
        Engine.Run(19);
        Assert.True(Printed("AdController.ChangeState: OnPlaying"));
        Assert.True(Printed("UFE.StartGame: Boxer 27 vs Boxer 1"));
        Assert.NotNull(Find("Battle"));
        Assert.Null(Find("WarmUpPlayersMenu"));
        Assert.Null(GameObject.FindGameObjectWithTag("Player1"));
        Assert.Equal(30, Get<Camera>("Main Camera").fieldOfView);
    }

    [Fact]
    public void StoryModeOpensUfesOpeningInstead()
    {
        UFE.gameMode = GameMode.StoryMode;
        WarmUp();
        // A run of 55 passes the 54.7 at which the default flow in the test above starts the
        // battle.
        Engine.Run(55);
        Assert.True(Printed("UFE.StartStoryModeOpeningScreen"));
        Assert.Null(Find("Battle"));
    }

    [Theory]
    [InlineData(4, 27, "Stage4")]
    [InlineData(3, 27, "Stage5")]
    public void PlayerTwentySevenGetsAFixedStage(int level, int player, string stage)
    {
        GameConstants.MapLevelNo = level;
        PlayerPrefs.SetInt("CurrentPlayer", player);
        WarmUp();
        // The stage exists right after WarmUp, before any frame has run. One frame then reaches
        // the battle at level 3 but not at level 4.
        Assert.NotNull(Find(stage));
        Engine.Frame();
        Assert.Equal(level == 3, Find("Battle") != null);
        if (level == 4) Assert.Null(Find("Cylinder"));
    }

    [Fact]
    public void TheFightStartsInASceneWithoutAds()
    {
        AdConstants.shouldBannerShowInMatch = 1;
        Object.Destroy(Find("UI"));
        GameConstants.MapLevelNo = 3;
        PlayerPrefs.SetInt("CurrentPlayer", 27);
        WarmUp();
        Engine.Frame();
        Assert.NotNull(Find("Battle"));
        Assert.Null(Find("WarmUpPlayersMenu"));
    }

    void Fight(int level)
    {
        // MapMode with a level selects the map tutorials checked below. Levels 1 to 3 have one,
        // and level 4 has none.
        UFE.gameMode = GameMode.MapMode;
        GameConstants.MapLevelNo = level;
        WarmUp();
        Engine.Frame();
        Engine.Run(2.1f);
    }

    [Fact]
    public void LevelOneTutorialStepsToTheKnockout()
    {
        Fight(1);
        Assert.True(Printed("UFE.SetCPU: player 2 False"));
        Assert.Null(Find("TouchZone"));
        Assert.True(Get<Text>("TutorialButtonText7").enabled);
        // Input out of order is refused, because the tutorial wants arrowRight first. Host.Click
        // returns false here rather than failing.
        Assert.False(Host.Click("arrowLeft"));
        Click("arrowRight", "arrowLeft", "arrowDown", "arrowUp", "PunchZone1", "PunchZone2", "PunchZone3");
        Assert.NotNull(Find("BlockHint"));
        // PunchZone4 is refused until Player1's ControlsScript reports Blocking and a frame has
        // run after that.
        Assert.False(Host.Click("PunchZone4"));
        Find("Player1").GetComponent<ControlsScript>().currentSubState = SubStates.Blocking;
        Engine.Frame();
        Click("PunchZone4", "PunchZone5");
        Assert.True(Get<Text>("message").enabled);
        Assert.Equal("KNOCK HIM OUT!", TextOf("message"));
        Assert.NotNull(Find("TouchZone"));
        Engine.Run(7.1f);
        Assert.False(Get<Text>("message").enabled);
    }

    [Theory]
    [InlineData(2, "gaugeMeter2", "comboArrow1", SubStates.Stunned)]
    [InlineData(3, "gaugeMeter", "comboArrow2", SubStates.Blocking)]
    public void GaugeTutorialFinishesOnlyAnOpenOpponent(int level, string gauge, string arrow, SubStates opening)
    {
        Fight(level);
        Assert.NotNull(Find("ArrowSet2"));
        Get<Image>(gauge).fillAmount = 1;
        Engine.Run(0.1f);
        Assert.NotNull(Find(arrow));
        // While the opponent is not yet open, a further run of 1 still shows no message. Level 2
        // waits for Stunned, and level 3 waits for Blocking.
        Engine.Run(1);
        Assert.False(Get<Text>("message").enabled);
        Find("Player2").GetComponent<ControlsScript>().currentSubState = opening;
        Engine.Frame();
        Assert.Equal("KNOCK HIM OUT!", TextOf("message"));
        Assert.Null(Find(arrow));
    }

    [Fact]
    public void AnyOtherFightHasTheNormalTouchZone()
    {
        UFE.gameMode = GameMode.MapMode;
        GameConstants.MapLevelNo = 4;
        // Opens the battle directly, without the warm-up. At level 4 the normal TouchZone replaces
        // the tutorial punch zones, and the timer is not paused.
        Host.Open("UFE/Battle");
        Assert.NotNull(Find("TouchZone"));
        Assert.Null(Find("PunchZone1"));
        Engine.Run(2.1f);
        Assert.False(Printed("UFE.PauseTimer"));
        Assert.Null(Find("ArrowSet"));
    }
}

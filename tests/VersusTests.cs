/*
 * Tests that drive the versus menu through a host: it opens "Menus/VersusMenu", clicks named
 * buttons, advances time with Engine.Run, and reads widget text, fills and PlayerPrefs. The
 * assertions cover both fighters' names and bars, the lost-match tutorial hint, the first-play
 * overlay, the opponent picked and scaled per game mode, buying health and power with coins, and
 * where each button leads. Each test sets the statics and PlayerPrefs it depends on before opening
 * the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VersusTests : HostTest
{
    [Fact]
    public void VersusShowsBothFightersAndTheLostMatchHint()
    {
        Host.Open("Menus/VersusMenu");
        Assert.Equal("Boxer 27", TextOf("player1Name"));
        Assert.Equal("Boxer 1", TextOf("player2Name"));
        // Each fill is a 0–1 fraction, and the texts below show it as a percent.
        Assert.Equal(new[] { 0.5f, 0.5f, 0.2f, 0.25f }, new[] { Fill("ownhealth"), Fill("ownGauge"), Fill("enemyHealth"), Fill("enemyGauge") });
        // The opponent's percentages are ordered opposite to its fills: OpponentPercentage "25%"
        // matches enemyGauge 0.25, and OpponentHealthPercentage "20%" matches enemyHealth 0.2.
        Assert.Equal(new[] { "50%", "50%", "25%", "20%" }, new[] { TextOf("PlayerPercentage"), TextOf("PlayerHealthPercentage"), TextOf("OpponentPercentage"), TextOf("OpponentHealthPercentage") });
        Assert.Equal(UFE.config.player1Character, Get<VersusMenuListener>("VersusMenu").myInfo);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player1"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player2"));
        Assert.Equal(UFEBridgeScript.MenuState.VERSUS_MENU, UFEBridgeScript.state);
        Assert.Equal(1, PlayerPrefs.GetInt("Versus"));

        Assert.True(Get<Image>("TutorialImage").enabled && Get<Image>("PointArrow1").enabled);
        // While the hint runs, PlayerBars is moved under the tutorial overlay so the bars stay
        // visible above it.
        Assert.Equal(Find("TutorialImage").transform, Find("PlayerBars").transform.parent);
        // The first message appears once 1.1 seconds have passed; the second needs 4 more seconds,
        // 5.1 in all.
        Engine.Run(1.1f);
        Assert.Equal("Opponent giving tough time?", TextOf("TutorialMessage"));
        Engine.Run(4);
        Assert.Equal("Why don't you upgrade your Health and power?", TextOf("TutorialMessage"));
        Click("SkipButton");
        Assert.False(Get<Image>("TutorialImage").enabled);
        Assert.Null(Find("SkipButton"));
        // Skipping sets LostMatchTutorial to 1, which the next test also sets so the lost-match
        // hint stays off.
        Assert.Equal(1, GameConstants.LostMatchTutorial);
    }

    [Fact]
    public void FirstPlayLiftsTheFightersOverTheOverlay()
    {
        GameConstants.LostMatchTutorial = 1;
        PlayerPrefs.SetInt("FirstPlay", 1);
        Host.Open("Menus/VersusMenu");
        Assert.True(Get<Image>("TutorialImage").enabled && Get<Image>("PointArrow").enabled);
        // With FirstPlay at 1 the fight button is moved under the overlay; at 2 it goes back under
        // Canvas.
        Assert.Equal(Find("TutorialImage").transform, Find("FightButton").transform.parent);
        Assert.False(Get<Image>("PointArrow1").enabled);

        Click("BackButton");
        PlayerPrefs.SetInt("FirstPlay", 2);
        Host.Open("Menus/VersusMenu");
        Assert.False(Get<Image>("TutorialImage").enabled || Get<Image>("PointArrow").enabled);
        Assert.Equal(Find("Canvas").transform, Find("FightButton").transform.parent);
    }

    [Theory]
    [InlineData(22, 28, 5)]
    [InlineData(23, 28, 1)]
    [InlineData(2, 27, 1)]
    [InlineData(2, 28, 2)]
    public void MapLevelPicksTheOpponent(int level, int player, int opponent)
    {
        UFE.gameMode = GameMode.MapMode;
        GameConstants.MapLevelNo = level;
        PlayerPrefs.SetInt("CurrentPlayer", player);
        Host.Open("Menus/VersusMenu");
        Assert.Equal(opponent, UFEBridgeScript.instance.enemyIndex);
        Assert.Equal("Boxer " + opponent, TextOf("player2Name"));
    }

    [Fact]
    public void MapAndKnockoutScaleTheOpponent()
    {
        UFE.gameMode = GameMode.MapMode;
        GameConstants.MapLevelNo = 10;
        Host.Open("Menus/VersusMenu");
        // At map level 10, character 10's life and gauge points are overwritten, and the gauge
        // text falls to "15%".
        Assert.Equal(900, UFE.config.characters[10].lifePoints);
        Assert.Equal(300, UFE.config.characters[10].maxGaugePoints);
        Assert.Equal("15%", TextOf("OpponentPercentage"));

        UFE.gameMode = GameMode.KnockoutMode;
        // enemyIndex is set by hand here because knockout mode uses the given index rather than
        // choosing one.
        UFEBridgeScript.instance.enemyIndex = 3;
        PlayerPrefs.SetInt("KnockoutMatchNumber", 4);
        Host.Open("Menus/VersusMenu");
        Assert.Equal(1000, UFE.config.characters[3].lifePoints);

        UFE.gameMode = GameMode.RankMode;
        GameConstants.RankMapLevelNo = 25;
        Host.Open("Menus/VersusMenu");
        Assert.Equal(3, UFEBridgeScript.instance.enemyIndex);
    }

    [Fact]
    public void CoinsBuyHealthAndPower()
    {
        PlayerPrefs.SetInt("Coins", 200);
        Host.Open("Menus/VersusMenu");
        Click("AddHealthButton");
        // With 200 coins, health costs 50: health goes from 2500 to 2550, the fill from 0.50 to
        // 0.51, and coins from 200 to 150.
        Assert.Equal(2550, GameConstants.getHealth(27));
        Assert.Equal(0.51f, Fill("ownhealth"));
        Assert.Equal("150", TextOf("coins"));
        Assert.Equal("Health Increased! 50 coins deducted.", TextOf("description"));

        Click("AddPowerButton");
        Assert.Equal(52, GameConstants.getStamina(27));
        Assert.Equal("52%", TextOf("PlayerPercentage"));
        // Power costs 100: stamina goes from 50 to 52 and coins from 150 to 50.
        Assert.Equal(50, GameConstants.getCoins());
    }

    [Fact]
    public void TooFewCoinsShowTheShortfall()
    {
        PlayerPrefs.SetInt("Coins", 30);
        Host.Open("Menus/VersusMenu");
        Click("AddHealthButton");
        // Failed purchases leave coins and stats unchanged and report the shortfall: 50 − 30 = 20
        // for health, and 100 − 30 = 70 for power.
        Assert.Equal("20 more coins required", TextOf("requiredCoinsText"));
        Assert.Equal(30, GameConstants.getCoins());
        Assert.Equal(2500, GameConstants.getHealth(27));
        Click("AddPowerButton");
        Assert.Equal(70, CoinsAlertDialog.requiredCoins);
        Assert.Equal(50, GameConstants.getStamina(27));
    }

    [Fact]
    public void VersusNavigates()
    {
        Host.Open("Menus/VersusMenu");
        Click("BackButton");
        Assert.Null(Find("VersusMenu"));
        Assert.Null(GameObject.FindGameObjectWithTag("Player1"));
        Assert.Null(GameObject.FindGameObjectWithTag("Player2"));
        Assert.NotNull(Find("ComboSelectionMenu"));

        Host.Open("Menus/VersusMenu");
        Click("NextOpponentButton");
        Assert.Equal("Boxer 2", TextOf("player2Name"));
        Assert.Equal("ButtonClick", Get<AudioSource>("BackgroundMusic").oneShot.name);
        Click("PreviousOpponentButton", "PreviousOpponentButton", "PreviousOpponentButton");
        // Starting from Boxer 2, three Previous clicks land on Boxer 29, so the opponent list
        // wraps around below its first entry.
        Assert.Equal("Boxer 29", TextOf("player2Name"));
        Assert.Equal(UFE.config.characters[29], UFE.config.player2Character);
        Click("UpdateButton");
        Assert.Null(Find("VersusMenu"));
        Assert.NotNull(Find("UpdateMenu"));

        Host.Open("Menus/VersusMenu");
        Click("FightButton");
        // Pressing Fight sets FirstPlay to 2, which turns off the first-play overlay on later
        // visits.
        Assert.Equal(2, PlayerPrefs.GetInt("FirstPlay"));
        Assert.Null(Find("VersusMenu"));
        Assert.NotNull(Find("WarmUpPlayersMenu"));
    }
}

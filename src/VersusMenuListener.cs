/*
 * Sets up the pre-fight versus screen. On Awake it arranges the tutorial overlays from the
 * FirstPlay preference and a lost-match counter, then picks the enemy index for the game mode and
 * spawns both fighters through UFEBridgeScript. It also scales the enemy's stats and fills the
 * health and power bars and their percentage labels. Later button handlers spend coins to raise
 * the player's stored health or stamina and refresh those bars, or leave by spawning another menu
 * prefab and destroying this screen's root. Awake has to run first, because the purchase handlers
 * use player1Character and myInfo, which it assigns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CharacterInfoEditor;
public class VersusMenuListener : MonoBehaviour
{
    public UnityEngine.UI.Text player1Name;
    public UnityEngine.UI.Text player2Name;
    public GameObject instruction;
    public Text instructionText;
    public CharacterInfoEditor.CharacterInfo myInfo;
    public UnityEngine.UI.Image ownhealth;
    public UnityEngine.UI.Image enemyHealth;
    public UnityEngine.UI.Image ownGauge;
    public UnityEngine.UI.Image enemyGauge;
    public UnityEngine.UI.Image TutorialImage;
    public UnityEngine.UI.Image VersusImage;
    public UnityEngine.UI.Image PointArrow;
    public UnityEngine.UI.Image PointArrow1;
    public GameObject FightButton;
    public GameObject SkipButton;
    public GameObject Player;
    public GameObject Opponent;
    public GameObject Canvas;
    public GameObject PlayerBars;
    public Text TutorialMessage;
    public Text PlayerPercentage;
    public Text PlayerHealthPercentage;
    public Text OpponentPercentage;
    public Text OpponentHealthPercentage;
    public float Strength;
    public float Strength1;
    public float Health;
    public float Health2;
    //Share Instance...
    public static VersusMenuListener Share;
    void Awake()
    {
        Share = this;
        // A FirstPlay value of 2 or 3 moves the fight elements back under the canvas and hides the
        // first tutorial overlay. A value of 1 is handled at the end of Awake, where the same
        // objects are moved under TutorialImage instead.
        if (PlayerPrefs.GetInt("FirstPlay") == 2 || PlayerPrefs.GetInt("FirstPlay") == 3)
        {
            FightButton.transform.SetParent(Canvas.transform);
            Player.transform.SetParent(Canvas.transform);
            Opponent.transform.SetParent(Canvas.transform);
            VersusImage.transform.SetParent(Canvas.transform);
            TutorialImage.enabled = false;
            PointArrow.enabled = false;
        }

        // The lost-match tutorial shows whenever the counter is a multiple of 3 (0, 3, 6, …). The
        // skip button and player bars are reparented under TutorialImage so they stay on top of
        // it.
        if (GameConstants.LostMatchTutorial % 3 == 0)
        {
            TutorialImage.enabled = true;
            SkipButton.SetActive(true);
            SkipButton.transform.SetParent(TutorialImage.transform);
            PlayerBars.transform.SetParent(TutorialImage.transform);
            PointArrow1.enabled = true;
            StartCoroutine("WaitForSometime");

        }

        // The opposite case: all lost-match tutorial pieces go back under the canvas or are
        // hidden. For example, a counter of 4 takes this branch.
        if (GameConstants.LostMatchTutorial % 3 != 0)
        {
            PointArrow1.enabled = false;
            SkipButton.transform.SetParent(Canvas.transform);
            PlayerBars.transform.SetParent(Canvas.transform);
            TutorialMessage.text = " ";
            TutorialMessage.enabled = false;
            SkipButton.SetActive(false);
            TutorialImage.enabled = false;
        }
        player1Name.text = GameConstants.getPlayerName();

        UFEBridgeScript.instance.setCameraToInitialPosition();
        UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
        // Assigning the player 2's characters...
        if (UFE.gameMode == GameMode.KnockoutMode)
        {
            // Knockout mode keeps the enemy index it already has.

        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            // Map levels wrap every 22. For example, level 23 gives index 1, and level 22 gives 0,
            // which is replaced by 5 below.
            UFEBridgeScript.instance.enemyIndex = GameConstants.MapLevelNo % 22;
            if (UFEBridgeScript.instance.enemyIndex == 0)
            {
                UFEBridgeScript.instance.enemyIndex = 5;
            }

            if (GameConstants.MapLevelNo == 1 || GameConstants.MapLevelNo == 2 || GameConstants.MapLevelNo == 3)
            {
                // On map levels 1 to 3, when getCurrentPlayer() returns 27, the enemy is forced to
                // index 1, overriding the wrapped value.
                if (GameConstants.getCurrentPlayer() - 26 == 1)
                {
                    UFEBridgeScript.instance.enemyIndex = 1;

                }

            }


            Debug.Log("Enemy Index:" + UFEBridgeScript.instance.enemyIndex);
        }
        else if (UFE.gameMode == GameMode.RankMode)
        {
            // Uses the same wrap of 22 as map mode, but here an index of 0 is kept.
            UFEBridgeScript.instance.enemyIndex = GameConstants.RankMapLevelNo % 22;

            Debug.Log("RankMode  Enemy Index:  " + GameConstants.RankMapLevelNo);
        }
        else
        {
            UFEBridgeScript.instance.enemyIndex = 1;

        }

        // Both character slots are cleared before the bridge fills them. The next lines read
        // player1Character.lifePoints, so selectMyPlayer has to assign player1Character or Awake
        // fails there.
        UFE.config.player1Character = null;
        UFE.config.player2Character = null;
        UFEBridgeScript.instance.selectMyPlayer();
        UFEBridgeScript.instance.InstantiateEnemy();
        player2Name.text = UFEBridgeScript.instance.enemyName;

        UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.getCurrentPlayer());
        GameConstants.PlayerStamina = GameConstants.getStamina(GameConstants.getCurrentPlayer());
        myInfo = UFE.config.player1Character;

        ownhealth.fillAmount = GameConstants.getHealth(GameConstants.getCurrentPlayer()) / 5000;
        // Only the session value PlayerStamina changes here. The gauge below reads the stored
        // stamina through getStamina.
        if (GameConstants.MapLevelNo == 2 || GameConstants.MapLevelNo == 3)
        {
            GameConstants.PlayerStamina = 60;
        }
        ownGauge.fillAmount = (GameConstants.getStamina(GameConstants.getCurrentPlayer()))/100;
       
        if (UFE.gameMode == GameMode.MapMode)
        {
            
            // Enemy stats grow with the map level. At level 5, lifePoints becomes 500 + 40·5 = 700
            // and maxGaugePoints becomes 100 + 20·5 = 200.
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 500 + 40 * (GameConstants.MapLevelNo);
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints = 100 + 20 * (GameConstants.MapLevelNo);
        }
        else if (UFE.gameMode == GameMode.KnockoutMode)
        {
            // In knockout mode only life grows, by 100 per match. Match number 0 gives 500 + 100·1
            // = 600.
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 500 + 100 * (UFEGameConstants.getKnockoutMatchNumber() + 1);
        }
        // The enemy bars divide by fixed caps: 5000 for life and 2000 for gauge.
        enemyHealth.fillAmount = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints / 5000;
        enemyGauge.fillAmount = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints /2000 ;

        BackgroundMusicController.instance.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.BMSound;
        BackgroundMusicController.instance.play();

        Strength = ownGauge.fillAmount;
        // The cast truncates the percentage. A fill of 0.456 becomes 45, shown as "45%". The three
        // blocks below follow the same pattern for the other labels.
        int PowerPercentage = (int)(Strength * 100);
        PlayerPercentage.text = PowerPercentage.ToString() + "%";
        
        Health = ownhealth.fillAmount;
        int HealthPercentage = (int)(Health * 100);
        PlayerHealthPercentage.text = HealthPercentage.ToString() + "%";

        Strength1 = enemyGauge.fillAmount;
        int Percentage = (int)(Strength1 * 100);
        OpponentPercentage.text = Percentage.ToString() + "%";

        Health2 = enemyHealth.fillAmount;
        int HealthPercentage1 = (int)(Health2 * 100);
        OpponentHealthPercentage.text = HealthPercentage1.ToString() + "%";

        // On FirstPlay 1, the fighters, versus image and fight button are moved under
        // TutorialImage so the pointer arrow overlay covers them.
        if (PlayerPrefs.GetInt("FirstPlay") == 1)
        {
            TutorialImage.enabled = true;
            PointArrow.enabled = true;
            Player.transform.SetParent(TutorialImage.transform);
            Opponent.transform.SetParent(TutorialImage.transform);
            VersusImage.transform.SetParent(TutorialImage.transform);
            FightButton.transform.SetParent(TutorialImage.transform);
        }
        GameConstants.SetVersus(true);
    }
    /// <summary>
    /// Hides the lost-match tutorial the same way Awake's non-tutorial branch does. It then
    /// advances the counter, so for example 3 becomes 4 and later visits skip the tutorial until
    /// the counter is a multiple of 3 again.
    /// </summary>
    public void OnSkipLostTutorial()
    {
        PointArrow1.enabled = false;
        SkipButton.transform.SetParent(Canvas.transform);
        PlayerBars.transform.SetParent(Canvas.transform);
        TutorialMessage.text = " ";
       TutorialMessage.enabled = false;
        TutorialImage.enabled = false;
        SkipButton.SetActive(false);
        GameConstants.LostMatchTutorial++;
    }
    /// <summary>
    /// Shows two messages, the first after 1 s and the second 4 s later (5 s in total). Awake
    /// starts it by name only when the lost-match tutorial is shown.
    /// </summary>
    public IEnumerator WaitForSometime()
    {
        yield return new WaitForSeconds(1f);
        TutorialMessage.text = "Opponent giving tough time?";
        yield return new WaitForSeconds(4f);
        TutorialMessage.text = "Why don't you upgrade your Health and power?";
    }
    /// <summary>
    /// Removes this screen and both spawned fighters, found by their Player1 and Player2 tags, then
    /// returns to the combo selection menu.
    /// </summary>
    public void backButtonClicked()
    {
        Destroy(transform.root.gameObject);
        Destroy(GameObject.FindGameObjectWithTag("Player1"));
        Destroy(GameObject.FindGameObjectWithTag("Player2"));
        Instantiate(Resources.Load("Menus/ComboSelectionMenu"));
    }
    public void nextMatchButtonClicked()
    {
        // Moves FirstPlay from any value other than 3 to 2, so on the next visit Awake takes its
        // first branch and skips the FirstPlay 1 overlay.
        if (PlayerPrefs.GetInt("FirstPlay") != 3)
        {
            PlayerPrefs.SetInt("FirstPlay", 2);
            PlayerPrefs.Save();
        }

        // The warm-up menu is created before this root is destroyed. The fighters are not
        // destroyed here, and the warm-up menu looks them up by tag.
        Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
        Destroy(transform.root.gameObject);


    }
    /// <summary>
    /// After the bridge steps the enemy, only the name label is refreshed. The bars still show the
    /// stats computed in Awake.
    /// </summary>
    public void changeEnemyIndexUp()
    {
        UFEBridgeScript.instance.enemyChangeIndexUp();
        player2Name.text = UFEBridgeScript.instance.enemyName;
    }
    public void changeEnemyIndexDown()
    {
        UFEBridgeScript.instance.enemyChangeIndexDown();
        player2Name.text = UFEBridgeScript.instance.enemyName;
    }
    void randomEnemyCountry()
    {
        // Random.Range with ints excludes the upper bound, so num falls in 1 to Length − 1.
        int num = UnityEngine.Random.Range(1, ControllerScript.getArrayOfTeams().Length);
       
    }

    /// <summary>
    /// Each purchase costs 50 coins and adds 50 life points, while the bar is below full and life
    /// is under 5000. The new value is saved with setHealth, and the header coin display is
    /// refreshed.
    /// </summary>
    public void addHealth()
    {
        if (ownhealth.fillAmount < 1)
        {
            if (GameConstants.getCoins() >= 50 && UFE.config.player1Character.lifePoints < 5000)
            {
                UFE.config.player1Character.lifePoints = UFE.config.player1Character.lifePoints + 50;
              

                GameConstants.setHealth(GameConstants.getCurrentPlayer(), UFE.config.player1Character.lifePoints);
                GameConstants.updateCoins(GameConstants.getCoins() - 50);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                // myInfo was taken from player1Character in Awake, and the bar is redrawn from it
                // against the 5000 cap.
                ownhealth.fillAmount = myInfo.lifePoints/5000;
                AlertDialogManager.descriptionText = "Health Increased! 50 coins deducted.";
               
                Instantiate(Resources.Load("SubMenus/AlertDialog"));

            }
            else
            {

                // Opens the coins dialog and then sets the shortfall. For example, with 30 coins,
                // requiredCoins is 50 − 30 = 20.
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
                CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins();

            }
        }
    }
    /// <summary>
    /// Only deactivates this root rather than destroying it, then opens the update menu on top.
    /// </summary>
    public void UpdateBtn()
    {
        gameObject.transform.root.gameObject.SetActive(false);
        Instantiate(Resources.Load("Menus/UpdateMenu"));

    }
    /// <summary>
    /// Each purchase costs 100 coins and raises PlayerStamina by 2, while it is under 100. For
    /// example, 60 becomes 62. The value is saved with setStamina, and the gauge is redrawn as
    /// stamina / 100.
    /// </summary>
    public void addPower()
    {
        if (ownGauge.fillAmount < 1) 
        {
            if (GameConstants.getCoins() >= 100 && GameConstants.PlayerStamina<100)
            {
                GameConstants.PlayerStamina = GameConstants.PlayerStamina+2 ;
                Debug.Log("/////////////////////maxGaugePoints   "+ GameConstants.PlayerStamina);

                GameConstants.setStamina(GameConstants.getCurrentPlayer(), GameConstants.PlayerStamina);
                GameConstants.updateCoins(GameConstants.getCoins() - 100);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                ownGauge.fillAmount = GameConstants.PlayerStamina / 100;
                AlertDialogManager.descriptionText = "Power Increased! 100 coins deducted.";
                Instantiate(Resources.Load("SubMenus/AlertDialog"));

                Strength = ownGauge.fillAmount;
                int PowerPercentage = (int)(Strength * 100);
                PlayerPercentage.text = PowerPercentage.ToString() + "%";
                // The power label is rebuilt with the same truncating cast as in Awake. The health
                // label is not touched here.
                Debug.Log(",,,,,,tttt,,,,,,,,,,,," + Strength);
            }
            else
            {

                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
                CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins();

            }
        }
    }
    /// <summary>
    /// Passes the clip from the button to the shared music controller.
    /// </summary>
    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }

}

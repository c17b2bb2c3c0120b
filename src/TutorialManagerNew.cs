/*
 * Runs an in-match tutorial on map levels 1 to 3, only when getCurrentPlayer returns 27. On level
 * 1 a fixed chain of steps walks through movement, dodges, punches and a block. Each step method,
 * called from outside through Share, hides the current arrow or touch zone, shows the next one,
 * moves the TutorialOn flags along and flashes a tick. Levels 2 and 3 wait in Update for a gauge
 * to fill, prompt the combo or fire button, and hand over to FinishOpponent once the opponent is
 * stunned or blocking. INIT finds the tagged scene objects after a delay, and it must finish
 * before any step method uses them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TutorialManagerNew : MonoBehaviour
{

    public GameObject Opponent;
    public GameObject Player;
    public AudioClip AudioFinishHim;
    public GameObject StaminaMsgBg;
    public float timeOfFirstButton;
    public float CurrentGauge;
    public bool firstButtonPressed;
    /// <summary>
    /// Level 3 guard: it is cleared once the fire prompt has led to FinishOpponent, which stops
    /// Update from checking again.
    /// </summary>
    public bool FireComboCheckOne = true;
    /// <summary>
    /// Level 2 counterpart of FireComboCheckOne, for the combo gauge.
    /// </summary>
    public bool ComboCheckOne = true;
    public bool reset;
    /// <summary>
    /// Set false while a gauge prompt waits for its button, and true from Punch3 and from
    /// FinishOpponent.
    /// </summary>
    public bool BlockEnable;
    public GameObject CFButtons;
    public GameObject[] ComboButtons;
    public GameObject Fire;
    public GameObject Block;
    /// <summary>
    /// Child 0 is the normal right-side touch control. It is hidden during the tutorial and shown
    /// again by FinishOpponent or ActiveFalse.
    /// </summary>
    public GameObject TouchZoneRight;
    /// <summary>
    /// Children 0 to 4 are the punch touch zones. They are shown one at a time from Dogdeleft
    /// through Punch4, and INIT and ActiveFalse hide all five.
    /// </summary>
    public GameObject TouchZoneRightParent;
    public GameObject joystick;
    public GameObject[] BasicButtons;
    public GameObject RadialProgress1;
    public GameObject RadialProgress2;
    public GameObject ArrowSet;
    public GameObject ArrowSet2;
    public Text message;
    /// <summary>
    /// The gauge coroutines set this to FirePress or ComboPress, and Update compares it to tell
    /// whether the prompt has been answered.
    /// </summary>
    public string ButtonName;
    public bool TutorialOn;
    public bool TutorialOnForSwipeDownDodge;
    public bool TutorialOnForSwipeUpDodge;
    public bool TutorialOnForSwipeLeftMovement;
    public bool TutorialOnForSwipeRightMovement;
    public bool TutorialOnForSwipePunch;
    public bool TutorialOnForSwipePunch1;
    public bool TutorialOnForSwipePunch2;
    public bool TutorialOnForSwipePunch3;
    public bool TutorialOnForSwipePunch4;
    public bool TutorialOnForSwipePunch5;
    /// <summary>
    /// True from Punch3 until afterBlock; while it is set, Update watches for the player to block.
    /// </summary>
    public bool blockTutorial;
    public Text[] TutorialButtonText;
    /// <summary>
    /// Next free slot in ComboButtons; only INIT advances it, and only on level 1.
    /// </summary>
    int comboindex;
    public GameObject arrowUp;
    public GameObject arrowDown;
    public GameObject arrowLeft;
    public GameObject arrowRight;
    public GameObject punchArrow1;
    public GameObject punchArrow2;
    public GameObject punchArrow3;
    public GameObject punchArrow4;
    public GameObject punchArrow5;
    public GameObject punchArrow6;
    public GameObject comboArrow1;
    public GameObject comboArrow2;
    public GameObject TickImageObj;
    public GameObject BlockArrowObj;
    /// <summary>
    /// Awake sets this to the latest instance, so other scripts can call the step methods.
    /// </summary>
    public static TutorialManagerNew Share;
    void Awake()
    {
        Share = this;
    }

    // Use this for initialization
    void Start()
    {
        punchArrow1.SetActive(false);
        punchArrow2.SetActive(false);
        punchArrow3.SetActive(false);
        punchArrow4.SetActive(false);
        punchArrow5.SetActive(false);
        punchArrow6.SetActive(false);
        comboArrow1.SetActive(false);
        comboArrow2.SetActive(false);
        TickImageObj.SetActive(false);
        BlockArrowObj.SetActive(false);
        ArrowSet.SetActive(false);
        ArrowSet2.SetActive(false);
        message.enabled = false;

        // The tutorial runs only in map mode, on levels 1 to 3, for current player 27; in every
        // other case the normal controls are set up instead.
        if ((GameConstants.MapLevelNo == 1 || GameConstants.MapLevelNo == 2 || GameConstants.MapLevelNo == 3) && UFE.gameMode == GameMode.MapMode && (GameConstants.getCurrentPlayer() - 26) == 1)
        {
            // Each level shows its own gauge indicator: level 2 shows RadialProgress2, level 3
            // shows RadialProgress1, and level 1 shows neither.
            if (GameConstants.MapLevelNo == 2)
            {
                RadialProgress1.SetActive(false);
                RadialProgress2.SetActive(true);
            }

            if (GameConstants.MapLevelNo == 3)
            {
                RadialProgress1.SetActive(true);
                RadialProgress2.SetActive(false);
            }
            if (GameConstants.MapLevelNo == 1)
            {
                RadialProgress1.SetActive(false);
                RadialProgress2.SetActive(false);
            }
            StartCoroutine("INIT");
        }
        else
        {
            TutorialOn = false;
            // Without the tutorial, the touch zones are found here at once instead of after INIT's
            // delay, and ActiveFalse restores the normal layout.
            TouchZoneRight = GameObject.FindGameObjectWithTag("TouchZoneRight");
            TouchZoneRightParent = GameObject.FindGameObjectWithTag("TouchZoneRightParent");
            StartCoroutine("ActiveFalse");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameConstants.MapLevelNo == 3 && (GameConstants.getCurrentPlayer() - 26) == 1 && FireComboCheckOne && UFE.gameMode == GameMode.MapMode)
        {
            // FireGauge is started every frame while the gauge stays at or above 0.95 and the
            // guard is set. Each run shows the fire arrow and, after a zero-second wait, sets
            // ButtonName.
            if (DefaultBattleGUI.Share.player1GUI.gaugeMeter.fillAmount >= 0.95f)
            {
                StartCoroutine("FireGauge");
            }
            // The prompt counts as answered once ButtonName is FirePress and the opponent is
            // stunned or blocking. Clearing the guard makes this happen once and stops further
            // FireGauge starts.
            if (ButtonName == "FirePress" && FireComboCheckOne && Opponent != null)
            {
                if (Opponent.transform.GetComponent<ControlsScript>().currentSubState == SubStates.Stunned || Opponent.transform.GetComponent<ControlsScript>().currentSubState == SubStates.Blocking)
                {
                    FireComboCheckOne = false;
                    comboArrow2.SetActive(false);
                    StartCoroutine("FinishOpponent");
                }
            }
        }
        // Level 2 follows the same pattern with the second gauge meter, ComboGauge and
        // comboArrow1.
        if (GameConstants.MapLevelNo == 2 && (GameConstants.getCurrentPlayer() - 26) == 1 && ComboCheckOne && UFE.gameMode == GameMode.MapMode)
        {
            if (DefaultBattleGUI.Share.player1GUI.gaugeMeter2.fillAmount >= 0.95f)
            {
                StartCoroutine("ComboGauge");
            }

            if (ButtonName == "ComboPress" && ComboCheckOne && Opponent != null)
            {
                if (Opponent.transform.GetComponent<ControlsScript>().currentSubState == SubStates.Stunned || Opponent.transform.GetComponent<ControlsScript>().currentSubState == SubStates.Blocking)
                {
                    ComboCheckOne = false;
                    comboArrow1.SetActive(false);
                    StartCoroutine("FinishOpponent");
                }
            }
        }
        // Block step: when the player blocks while blockTutorial holds, afterBlock moves the
        // tutorial on. afterBlock clears the flag, which stops Update from starting it again.
        if (Opponent != null && Player.transform.GetComponent<ControlsScript>().currentSubState == SubStates.Blocking && blockTutorial)
        {
            StartCoroutine("afterBlock");

        }
    }


    /// <summary>
    /// First step of the level 1 chain: the forward move is done, so the backward move is prompted.
    /// The flags record which swipe is expected next.
    /// </summary>
    public void MoveForward()
    {
        arrowRight.SetActive(false);
        arrowLeft.SetActive(true);
        TutorialOnForSwipeRightMovement = false;
        TutorialOnForSwipeLeftMovement = true;
        StartCoroutine("TickImageCompletion");
    }

    /// <summary>
    /// Second step: the swipe-down dodge is prompted next.
    /// </summary>
    public void MoveBackward()
    {
        arrowLeft.SetActive(false);
        arrowDown.SetActive(true);
        TutorialOnForSwipeLeftMovement = false;
        TutorialOnForSwipeDownDodge = true;
        StartCoroutine("TickImageCompletion");
    }

    /// <summary>
    /// Third step: the swipe-up dodge is prompted next.
    /// </summary>
    public void DogdeRight()
    {
        arrowDown.SetActive(false);
        arrowUp.SetActive(true);
        TutorialOnForSwipeDownDodge = false;
        TutorialOnForSwipeUpDodge = true;
        StartCoroutine("TickImageCompletion");
    }

    /// <summary>
    /// Fourth step: the dodges are done and punches begin. Punch zone 0 and its arrow appear, and
    /// the label at index 7, which INIT showed, is hidden.
    /// </summary>
    public void Dogdeleft()
    {
        arrowUp.SetActive(false);
        TutorialOnForSwipeUpDodge = false;
        TutorialOnForSwipePunch = true;
        TutorialButtonText[7].enabled = false;
        punchArrow1.SetActive(true);
        TouchZoneRightParent.transform.GetChild(0).gameObject.SetActive(true);
        StartCoroutine("TickImageCompletion");
    }

    /// <summary>
    /// Each punch step hides the current zone and arrow and shows the next ones: here zone 0 gives
    /// way to zone 1, and Punch2 moves from zone 1 to zone 2.
    /// </summary>
    public void Punch()
    {
        TutorialOnForSwipePunch = false;
        TutorialOnForSwipePunch2 = true;
        punchArrow1.SetActive(false);
        punchArrow3.SetActive(true);
        TouchZoneRightParent.transform.GetChild(0).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(1).gameObject.SetActive(true);
        StartCoroutine("TickImageCompletion");
    }

    public void Punch2()
    {
        TutorialOnForSwipePunch2 = false;
        TutorialOnForSwipePunch3 = true;
        punchArrow3.SetActive(false);
        punchArrow4.SetActive(true);
        TouchZoneRightParent.transform.GetChild(1).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(2).gameObject.SetActive(true);
        StartCoroutine("TickImageCompletion");
    }

    /// <summary>
    /// Last punch before the block. The block button's child and the block arrow appear,
    /// blockTutorial starts Update's block watch, and OpponentStart2 lets the opponent attack after
    /// two seconds so that there is something to block.
    /// </summary>
    public void Punch3()
    {
        punchArrow4.SetActive(false);
        TutorialOnForSwipePunch3 = false;
        Block.transform.GetChild(0).gameObject.SetActive(true);
        BlockArrowObj.SetActive(true);
        blockTutorial = true;
        BlockEnable = true;
        TouchZoneRightParent.transform.GetChild(2).gameObject.SetActive(false);
        StartCoroutine("TickImageCompletion");
        StartCoroutine("OpponentStart2");
    }

    /// <summary>
    /// Waits two seconds, then starts OpponentStart, which turns CPU control of player 2 back on.
    /// </summary>
    public IEnumerator OpponentStart2()
    {
        yield return new WaitForSeconds(2);
        StartCoroutine("OpponentStart");
    }

    /// <summary>
    /// Runs once the player blocks: OpponentEnd turns CPU control of player 2 off again, and punch
    /// zone 3 starts the last punches.
    /// </summary>
    public void afterBlock()
    {
        blockTutorial = false;
        BlockArrowObj.SetActive(false);
        punchArrow5.SetActive(true);
        TutorialOnForSwipePunch4 = true;
        StartCoroutine("OpponentEnd");
        TouchZoneRightParent.transform.GetChild(3).gameObject.SetActive(true);
        StartCoroutine("TickImageCompletion");
    }

    /// <summary>
    /// Moves from punch zone 3 to zone 4.
    /// </summary>
    public void Punch4()
    {
        punchArrow5.SetActive(false);
        punchArrow6.SetActive(true);
        TutorialOnForSwipePunch4 = false;
        TutorialOnForSwipePunch5 = true;
        TouchZoneRightParent.transform.GetChild(3).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(4).gameObject.SetActive(true);
        StartCoroutine("TickImageCompletion");
    }

    /// <summary>
    /// Final punch: zone 4 is hidden and no zone replaces it, then FinishOpponent ends the
    /// tutorial.
    /// </summary>
    public void Punch5()
    {
        punchArrow6.SetActive(false);
        TutorialOnForSwipePunch5 = false;
        TouchZoneRightParent.transform.GetChild(4).gameObject.SetActive(false);
        StartCoroutine("FinishOpponent");
    }

    /// <summary>
    /// Shows the completion tick for one second of scaled time.
    /// </summary>
    public IEnumerator TickImageCompletion()
    {
        TickImageObj.SetActive(true);
        yield return new WaitForSeconds(1);
        TickImageObj.SetActive(false);
    }

    /// <summary>
    /// The parameter hides the field of the same name; the clip plays through the music
    /// controller's button-sound call.
    /// </summary>
    public void PlayAudio(AudioClip AudioFinishHim)
    {
        BackgroundMusicController.instance.playButtonSound(AudioFinishHim);
    }

    /// <summary>
    /// Ends the tutorial on both paths. Normal touch control returns and the knockout message
    /// shows; after two seconds the CPU takes player 2 again, and the message hides five seconds
    /// later, seven seconds after the start.
    /// </summary>
    public IEnumerator FinishOpponent()
    {
        StartCoroutine("TickImageCompletion");
        TouchZoneRight.transform.GetChild(0).gameObject.SetActive(true);
        PlayAudio(AudioFinishHim);
        message.enabled = true;
        message.text = "KNOCK HIM OUT!";

        yield return new WaitForSeconds(2);
        UFE.SetCPU(2, true);
        BlockEnable = true;
        yield return new WaitForSeconds(5);
        message.enabled = false;
    }

    /// <summary>
    /// Shows the combo arrow; after a zero-second wait it turns blocking off and marks the combo
    /// button as the expected press.
    /// </summary>
    public IEnumerator ComboGauge()
    {
        comboArrow1.SetActive(true);
        yield return new WaitForSeconds(0);
        BlockEnable = false;
        ButtonName = "ComboPress";
    }

    public IEnumerator FireGauge()
    {
        comboArrow2.SetActive(true);
        yield return new WaitForSeconds(0);
        BlockEnable = false;
        ButtonName = "FirePress";
    }

    /// <summary>
    /// Restores the normal layout outside the tutorial: all five punch zones are hidden and the
    /// regular touch control is shown.
    /// </summary>
    public void ActiveFalse()
    {
        TouchZoneRightParent.transform.GetChild(0).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(1).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(2).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(3).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(4).gameObject.SetActive(false);
        TouchZoneRight.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Waits two seconds before finding the tagged objects and both players; every step method
    /// depends on the references set here.
    /// </summary>
    public IEnumerator INIT()
    {
        yield return new WaitForSeconds(2);
        TouchZoneRight = GameObject.FindGameObjectWithTag("TouchZoneRight");
        TouchZoneRightParent = GameObject.FindGameObjectWithTag("TouchZoneRightParent");
        CFButtons = GameObject.FindGameObjectWithTag("ComboButton");
        Fire = GameObject.FindGameObjectWithTag("FireComboButton");
        Block = GameObject.FindGameObjectWithTag("BlockButton");
        Opponent = GameObject.Find("Player2");
        Player = GameObject.Find("Player1");
        // The round timer is paused and CPU control of player 2 is turned off, so the opponent
        // stays idle while the player follows the prompts.
        UFE.PauseTimer();
        UFE.SetCPU(2, false);

        // All touch zones start hidden; the steps reveal them one at a time.
        TouchZoneRight.transform.GetChild(0).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(0).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(1).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(2).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(3).gameObject.SetActive(false);
        TouchZoneRightParent.transform.GetChild(4).gameObject.SetActive(false);
        if (GameConstants.MapLevelNo == 2)
        {
            RadialProgress1.SetActive(false);
            RadialProgress2.SetActive(true);
            ArrowSet2.SetActive(true);
        }
        if (GameConstants.MapLevelNo == 3)
        {
            RadialProgress1.SetActive(true);
            RadialProgress2.SetActive(false);
            ArrowSet2.SetActive(true);
        }
        if (GameConstants.MapLevelNo == 1)
        {
            RadialProgress1.SetActive(false);
            RadialProgress2.SetActive(false);
            TutorialOnForSwipeRightMovement = true;
            CFButtons = GameObject.FindGameObjectWithTag("ComboButton");
            // Children named ComboButton are stored in ComboButtons in child order and hidden.
            // ComboButtons must have at least as many slots as there are such children, or the
            // index runs past its end.
            foreach (Transform child in CFButtons.transform)
            {
                if (child.name == "ComboButton")
                {
                    ComboButtons[comboindex] = child.gameObject;
                    ComboButtons[comboindex].SetActive(false);
                    comboindex++;
                }
            }
            TutorialButtonText[7].enabled = true;
            ArrowSet.SetActive(true);
            arrowRight.SetActive(true);
            arrowLeft.SetActive(false);
            arrowDown.SetActive(false);
            arrowUp.SetActive(false);
            // After two more seconds the timer is paused again.
            yield return new WaitForSeconds(2);
            UFE.PauseTimer();
        }
        // On every level, slot 5 of BasicButtons is filled with the pause button and its first
        // child is shown.
        BasicButtons[5] = GameObject.FindGameObjectWithTag("pauseButton");
        BasicButtons[5].transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// OpponentStart and OpponentEnd turn CPU control of player 2 on and off; the other methods
    /// start both by name through StartCoroutine.
    /// </summary>
    public void OpponentStart()
    {
        UFE.SetCPU(2, true);

    }

    public void OpponentEnd()
    {
        UFE.SetCPU(2, false);
    }


}

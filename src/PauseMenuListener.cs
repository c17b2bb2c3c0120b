/*
 * Handles the pause menu. On creation it freezes game time, swaps crowd sound for menu music and
 * tells the ad controller the game is paused; resuming reverses these steps and removes the menu.
 * Ending a match first opens a confirm dialog, whose static event calls back here to record the AI
 * as winner and show the end-of-match menu for the current mode.
 */
using UnityEngine;

public class PauseMenuListener : MonoBehaviour {

    public GameObject pauseBody;
	// Use this for initialization
	void Start () {
        Time.timeScale = 0;
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnPause;
            UI.GetComponent<AdController>().ChangeState();
        }
	}

    void Awake()
    {
        SoundEffectManager.instance.stopCrowdSoundBG();
        BackgroundMusicController.instance.play();
    }

    /// <summary>
    /// Undoes what Awake and Start set up: crowd sound back, music stopped, time running. Then the
    /// whole menu root object is removed.
    /// </summary>
    public void ResumeButtonClicked()
    {
        SoundEffectManager.instance.playCrowdSoundBG();
        BackgroundMusicController.instance.stop();
        Time.timeScale = 1;
        Destroy(this.transform.root.gameObject);
    }

    public void EndMatchButtonClicked(){
        // Subscribes to a static event, once however often the dialog is opened. OnDestroy
        // unsubscribes, so a destroyed menu never gets the confirm callback.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
        AlertDialogManager.descriptionText="quitting match will result in loss of match?";
        AlertDialogManager.enableCloseButton=true;
        AlertDialogManager.shouldShowCoinWidget=false;
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
        
    }

    public void RestartButtonClicked()
    {
        // Time scale is static and outlasts a scene load, so it is reset first; otherwise the
        // reloaded gameplay scene would start frozen.
        Time.timeScale = 1;
        ControllerScript.LoadGamePlayScene();
    }

    void QuitMatchConfirm(){
        GameConstants.winner = GameConstants.Winner.AI;
        if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH)
        {
            Instantiate(Resources.Load("SubMenus/QuickMatchEndMenuManager"));
        }
        else if (GameConstants.mode == GameConstants.GameMode.TOURNAMENT)
        {
            // TOURNAMENT and SUDDEN_DEATH share the knockout end menu; a mode matched by no branch
            // opens no menu.
            Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
        }
        else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP)
        {
            Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));
        }
        else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
        {
            Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
        }
        // Destroy only takes effect at the end of the frame, so calling OnDestroy directly
        // unsubscribes right away. The later automatic OnDestroy removes the handler again, which
        // does nothing for a handler that is no longer subscribed.
        OnDestroy();
        Destroy(this.transform.root.gameObject);
    }

    void AlertDialogConfirmButtonClicked()
    {
        Debug.Log("onclick Event recieved in button listener");
        QuitMatchConfirm();
    }

    void OnDestroy()
    {
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }

    public void MoreGamesButtonClicked()
    {
        // This is the same ad-controller handshake as Start, but with the more-games state;
        // without a UI-tagged object nothing happens.
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnMoreGames;
            UI.GetComponent<AdController>().ChangeState();
        }
    }
}

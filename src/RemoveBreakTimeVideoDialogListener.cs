/*
 * Shows a dialog at a break that offers a purchase to turn off ads: it pops in with a scale
 * animation, then pauses the game. Closing it, or a successful purchase, opens the round scoring
 * menu and removes the dialog. OnDestroy restores the time scale, whichever way the dialog goes.
 */
using UnityEngine;

public class RemoveBreakTimeVideoDialogListener : MonoBehaviour
{
    public GameObject alertBoxBody;
    void Awake()
    {
        // ignoretimescale keeps the pop-in running even when time is frozen. The 0.6 s Invoke
        // matches the animation length, so the pause comes after the pop-in.
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
        Invoke("pauseGame", 0.6f);
    }
	// Use this for initialization
	void Start () {
	
	}

    void pauseGame()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
            UI.GetComponent<AdController>().ChangeState();
        }
        Time.timeScale = 0;
    }
    public void closeDialogButtonClicked()
    {
        Instantiate(Resources.Load("SubMenus/RoundUpScoringMenu"));
        Destroy(this.gameObject.transform.parent.gameObject);
    }

    public void confirmPurchaseButtonClicked()
    {
        Billing.BuyItem(GameConstants.INAPPKEY_REMOVEADS, InappPurchaseSuccessfull);
    }

	/// <summary>
	/// This is the billing callback. Ads are turned off only when the returned key is the
	/// remove-ads key, but the scoring menu opens either way.
	/// </summary>
	public void InappPurchaseSuccessfull(string itemKey)
	{
	    //Removing Advertisements
	    if (itemKey.Equals(GameConstants.INAPPKEY_REMOVEADS))
	    {
	        GameConstants.turnOffAds();
	    }
	    Instantiate(Resources.Load("SubMenus/RoundUpScoringMenu"));
	    Destroy(this.gameObject.transform.root.gameObject);
	}

	void OnDestroy()
	{
		Time.timeScale = 1;
	}


}

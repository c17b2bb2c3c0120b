using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// Unlocks the daily reward once at least a full day has passed since the last claim. Until then it
/// shows a countdown to NextDate.
/// </summary>
public class DailyRewardsScript : MonoBehaviour {

    public GameObject dailyChallengeButton;
    bool challengeAccepted;
    string stringDate;
    string stringNextDate;
    DateTime nextDate;
    DateTime oldDate;
    DateTime newDate;
    public Text remainingTime;
    // Use this for initialization
    void Start () {
        dailyChallengeButton.GetComponent<Button>().enabled = false;
        dayCheck();
    }

    // Update is called once per frame
    void Update () {
		
	}

	public void dayCheck()
    {
        // When nothing is stored, the current time becomes the play date and is stored, so the first
        // run shows a countdown and no reward, and a relaunch keeps counting from it. NextDate
        // defaults to one day after PlayDate. Nothing writes NextDate here, so its value always
        // comes from that default.
        stringDate = PlayerPrefs.GetString("PlayDate", DateTime.Now.ToString());
        PlayerPrefs.SetString("PlayDate", stringDate);
        // Dates are stored as local culture strings. DateTime.Parse must read them back under the
        // same culture.
        stringNextDate = PlayerPrefs.GetString("NextDate", DateTime.Parse(stringDate).AddDays(1).ToString());
        nextDate = DateTime.Parse(stringNextDate);
        oldDate = DateTime.Parse(stringDate);
    }

    public void LateUpdate()
    {
        newDate = DateTime.Now;

        // Days counts whole days only. For example, 23 hours 59 minutes gives 0, so the reward
        // stays locked.
        if (newDate.Subtract(oldDate).Days >= 1)
        {
            dailyChallengeButton.GetComponent<Button>().enabled = true;
            dailyChallengeButton.GetComponent<Image>().color = Color.white;
            remainingTime.text = "Reward Available";
        }
        else
        {
            TimeSpan diff = nextDate.Subtract(DateTime.Now);
            dailyChallengeButton.GetComponent<Button>().enabled = false;
            dailyChallengeButton.GetComponent<Image>().color = Color.grey;
            // Hours is only the hours part of the span, 0 to 23, and the fields are not
            // zero-padded, so 5 minutes shows as "5".
            remainingTime.text = "Time : " + diff.Hours.ToString("f0") + " : " + diff.Minutes.ToString("f0") + " : " + diff.Seconds.ToString("f0");

        }
    }

    public void playDailyChallengeButton()
    {
        Debug.Log("Challenge Accepted : " + challengeAccepted);
        Dictionary<string, object> eventParms = new Dictionary<string, object>();
        eventParms.Add("DailyBonus_", " Given");

        Analytics.CustomEvent("DailyBonus", eventParms);
        challengeAccepted = true;
        if(challengeAccepted == true)
        {
            // newDate is the time from the last LateUpdate. Storing it restarts the one-day wait
            // from the claim.
            PlayerPrefs.SetString("PlayDate", Convert.ToString(newDate));
        }
        dayCheck();

    }

    /// <summary>
    /// With both keys gone, dayCheck treats the current time as a fresh play date.
    /// </summary>
    public void clearAllRewardsData()
    {
        PlayerPrefs.DeleteKey("PlayDate");
        PlayerPrefs.DeleteKey("NextDate");
        dayCheck();
    }
}

/*
 * Handles the rate prompt buttons: rating opens the app's store page, records that the user rated,
 * and closes the prompt; Later only closes it.
 */
using UnityEngine;

public class RateUsMenuListener : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	public void RateNowButtonClicked(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
        ControllerScript.userHasRatedApp();
		Destroy(this.transform.root.gameObject);
	}

	public void LaterButtonClicked(){
		Destroy(this.transform.root.gameObject);
	}
}

using UnityEngine;

public class StadiumSelectMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Hands off to the fight menu before destroying the whole menu hierarchy.
    /// </summary>
    public void fightButtonClicked(){
        UFEBridgeScript.instance.fightMenuCalled();
        Destroy(this.transform.root.gameObject);
    }

}

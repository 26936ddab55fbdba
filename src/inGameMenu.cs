/*
 * A popup menu button whose buttonNum picks the action. 1 closes the popup by playing
 * ContinuePageAnim backward, disabling its collider, hiding its renderer after 0.5 s and showing
 * the menu button again unless the game is won. 2 calls fadeToMenu. 3 does nothing.
 */
using UnityEngine;

[System.Serializable]
public class inGameMenu : MonoBehaviour {
	
	public GameObject Master;
	public MasterScript MScript;
	
	public int buttonNum = 0;
	public void Start () {
		Master = GameObject.Find("MasterScript");
		MScript = (MasterScript) Master.GetComponent(typeof(MasterScript));
	}
	
	public void Update () {
	
	}
	
	public void OnTouchDown () {
	//1 is continue, 2 is main menu, 3 is reset to beginning
	if (buttonNum == 1) {
		// If the clip is not already playing, it starts at its end so the reverse runs in full; if
		// it is still opening, only its speed is flipped so it turns back from where it is.
		if (!MScript.menuPopUpObj.GetComponent<Animation>().IsPlaying("ContinuePageAnim")) {
		MScript.menuPopUpObj.GetComponent<Animation>().Play("ContinuePageAnim");
		MScript.menuPopUpObj.GetComponent<Animation>()["ContinuePageAnim"].normalizedTime = 0.999f;
		}
		MScript.menuPopUpObj.GetComponent<Animation>()["ContinuePageAnim"].speed = -1;
		MScript.menuPopUpObj.GetComponent<Collider>().enabled = false;
		Invoke("hideMenu", 0.5f);
		if (!MScript.gameWon) ((menu)MScript.menuButton.GetComponent(typeof(menu))).showButton();
	}
	if (buttonNum == 2) {
		MScript.fadeToMenu();
	}
	if (buttonNum == 3) {
	
	}
	}

	public void hideMenu () {
		MScript.menuPopUpObj.GetComponent<Renderer>().enabled = false;
	}
}

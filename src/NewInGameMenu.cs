using UnityEngine;

/// <summary>
/// Opens the in-game menu screen: the page (MasterScript menuPopUpObj) plays in and takes
/// touches, and the menu button hides. inGameMenu's continue plays it back out.
/// </summary>
[System.Serializable]
public class NewInGameMenu : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript;

	public void Start () {
		Master = GameObject.Find("MasterScript");
		MScript = (MasterScript) Master.GetComponent(typeof(MasterScript));
	}

	public void showMenuScreen () {
		MScript.menuPopUpObj.GetComponent<Renderer>().enabled = true;
		MScript.menuPopUpObj.GetComponent<Collider>().enabled = true;
		MScript.menuPopUpObj.GetComponent<Animation>()["ContinuePageAnim"].speed = 1;
		MScript.menuPopUpObj.GetComponent<Animation>().Play("ContinuePageAnim");
		((menu)MScript.menuButton.GetComponent(typeof(menu))).hideButton();
	}
}

/*
 * Returns the main menu camera to position 0, either through mainBack or when Escape is pressed
 * away from that position. It reactivates Resize, sets StartNow on the buttonSprites Animator and
 * deactivates the Essentials object.
 */
using UnityEngine;

[System.Serializable]
public class mainOnlineMenu : MonoBehaviour {
	private GameObject MenuMan;
	private MainMenu MScript;
	
	public void Start () {
		MenuMan = GameObject.Find("MenuManager");
		MScript = (MainMenu) MenuMan.GetComponent(typeof(MainMenu));
	}

	public void Update () {
        // The positionIndex check stops Escape from re-running mainBack when the camera is already
        // at position 0.
        if (Input.GetKeyDown(KeyCode.Escape) && ((MainMenuCamParent)Camera.main.transform.parent.GetComponent(typeof(MainMenuCamParent))).positionIndex != 0) mainBack();
	}
	
	public void mainBack () {
		((MainMenuCamParent)Camera.main.transform.parent.GetComponent(typeof(MainMenuCamParent))).positionIndex = 0;
		MScript.Resize.SetActive(true);
		((Animator)MScript.buttonSprites.GetComponent(typeof(Animator))).SetBool("StartNow", true);
        MScript.Essentials.gameObject.SetActive(false);
	}
}

/*
 * A per-player done button. Start resolves MasterScript and the PlayerScript at
 * Players[playerNum]. A touch, accepted only while the collider is on, calls winGame, or
 * chooseRandomSwirl in time-challenge mode. showButton enables the renderer, collider and first
 * child and plays the parent's ScaleIn forward. playReverse runs ScaleIn backward and hides those
 * parts 0.25 s later.
 */
using UnityEngine;

[System.Serializable]
public class IAmDone : MonoBehaviour {
	
	public GameObject Master;
	public MasterScript MScript;

	public int playerNum;
	public GameObject Player;
	public PlayerScript PScript;
	
	public void Start () {
		Master = GameObject.Find("MasterScript");
		MScript = (MasterScript) Master.GetComponent(typeof(MasterScript));
		
		// playerNum indexes MasterScript.Players, so it must be within that array.
		Player = MScript.Players[playerNum];
		PScript = (PlayerScript) Player.GetComponent(typeof(PlayerScript));
	}
	
	public void Update () {
	
	}
	
	public void OnTouchDown () {
		if (GetComponent<Collider>().enabled) {
		if (MScript.timeChallenge == false) PScript.winGame(); else MScript.chooseRandomSwirl();
		}
	}

	public void showButton () {
		// Only acts while hidden, so repeated calls do not restart the scale-in.
		if (GetComponent<Renderer>().enabled == false) {
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider>().enabled = true;
		transform.GetChild(0).GetComponent<Renderer>().enabled = true;
		transform.parent.GetComponent<Animation>()["ScaleIn"].speed = 1;
		transform.parent.GetComponent<Animation>().Play();
		}
	}
	
	public void startHide () {
		// The 0.25 s delay lets the reversed ScaleIn play before the button vanishes.
		Invoke("hideButton", 0.25f);
	}
	
		public void hideButton () {
		
		if (GetComponent<Renderer>().enabled == true) {		
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider>().enabled = false;
		transform.GetChild(0).GetComponent<Renderer>().enabled = false;
		}
	}

	public void playReverse () {
		if (GetComponent<Renderer>().enabled == true) {		
			transform.parent.GetComponent<Animation>()["ScaleIn"].speed = -1;
			transform.parent.GetComponent<Animation>().Play();
			// Sets playback to the clip's end so the reverse runs the whole clip; at speed -1 from
			// time 0 it would end at once.
			transform.parent.GetComponent<Animation>()["ScaleIn"].normalizedTime = 0.999f;
			startHide();
		}
	}

	public void playForward () {
	showButton();
		transform.parent.GetComponent<Animation>()["ScaleIn"].speed = 1;
		transform.parent.GetComponent<Animation>().Play();
	}
}

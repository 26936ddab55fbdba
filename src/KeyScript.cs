/*
 * Drives one player's key. In multiplayer, each accepted touch alternates between spinning and
 * ending the turn. In single player, each touch spins and spends a turn. Start caps the frame rate
 * at 30 and caches MasterScript, this player's PlayerScript and, if present, the TurnBasedMaster
 * on Manager. A touch within 0.7 s of the last one is deferred and replayed by Update.
 */
using UnityEngine;

[System.Serializable]
public class KeyScript : MonoBehaviour {

	public GameObject Master;
	public MasterScript MScript;
	public TurnBasedMaster TBScript;
	
	public int playerNum;
	public GameObject Player;
	public PlayerScript PScript;
	
	public bool SpinDone = false;
	public bool Spun = false;
	public bool nextClick = false;
	
	public int keyRotTarget;
	public int pKeyRotTarget;
	public float keyRot;
	public float pTime = 0;
	public float pTwist = 0;

	public float keyRotVelocity = 0;
	
	public bool firstTwist = true;

	public void Start () {
		Application.targetFrameRate = 30;
		
		Master = GameObject.Find("MasterScript");
		MScript = (MasterScript) Master.GetComponent(typeof(MasterScript));
		
		Player = MScript.Players[playerNum];
		PScript = (PlayerScript) Player.GetComponent(typeof(PlayerScript));
		
		if (GameObject.Find("Manager") && (TurnBasedMaster) GameObject.Find("Manager").GetComponent(typeof(TurnBasedMaster))) TBScript = (TurnBasedMaster) GameObject.Find("Manager").GetComponent(typeof(TurnBasedMaster));
	}
	
	public void Update () {
		if (MScript.singlePlayer != true) {
		
		if (PScript.playerLock == false) {
			// Target 90 means not yet spun, 270 means spun and awaiting the done touch, and 180
			// means the player is locked.
			if (SpinDone == true) keyRotTarget = 270;
			else keyRotTarget = 90;
		}
		else {
			keyRotTarget = 180;
		}
		
		// SmoothDampAngle follows the shortest way around 360 degrees, so moving from 270 back to
		// 90 does not spin the long way.
		keyRot = Mathf.SmoothDampAngle(keyRot, keyRotTarget, ref keyRotVelocity, 0.2f);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, keyRot);
		
		// pKeyRotTarget starts at 0, so the first frame always counts as a change; firstTwist
		// silences that first one.
		if (pKeyRotTarget != keyRotTarget) {
			pKeyRotTarget = keyRotTarget;
			if (!MScript.gameWon) {
				if (!firstTwist) {
					GetComponent<AudioSource>().PlayOneShot(MScript.keyTwist);
				}
				else {
					firstTwist = false;
				}
			}
		}
		}
		
		// Replays a deferred touch. Example: pTime 10.0 and a touch at 10.4 gives 0.4 ≤ 0.7, so
		// nextClick is set; at 10.71 this fires OnTouchDown.
		if (!(Time.time - pTime <= 0.7f) && nextClick == true) {
			nextClick = false;
			OnTouchDown();
		}
	
	}
	
	public void OnTouchDown () {
		if (PScript.playerLock == false) {
			
		if (!(Time.time - pTime <= 0.7f)) {
			
		if (!MScript.singlePlayer) {

		// Second half of the cycle: the player has spun, so this touch ends the turn.
		if (SpinDone == true) {
			// Online, the turn data is written and input is locked instead of advancing the turn
			// locally.
			if (MScript.online) {
			MScript.writeTurnData();
			MScript.forceLock = true;
			MScript.menuButton.GetComponent<Collider>().enabled = false;
			((menu)MScript.menuButton.GetComponent(typeof(menu))).Visi = false;
	}
			if (MScript.tutorial && ((TutorialOpponent)MScript.Players[1].GetComponent(typeof(TutorialOpponent)))) ((TutorialOpponent)MScript.Players[1].GetComponent(typeof(TutorialOpponent))).Invoke("automaticMove", 3);
			// Offline, this advances the turn, clears the move and spin flags, reverses the timer
			// and notifies the player.
			if (!MScript.online) {
			MScript.nextTurn();

			PScript.madeMove = false;
			PScript.Spun = false;
			((TimerScript) MScript.Timer.GetComponent(typeof(TimerScript))).SwitchDirection();
			PScript.notifyDone();
			}
		}
		else {
			// First half of the cycle: store the pre-spin centre, then spin normally or spin the
			// tutorial's fixed letter.
			MScript.beforeSpin = PScript.GetCenter();
			if (!MScript.tutorial) PScript.Spin();
			else {
			MScript.spinLetter(MScript.tutSpinLetter);
			PScript.notifySpin();
			}
			PScript.Spun = true;
			PScript.undoEnabled = false;
			// The short delay gives the spin time to be applied before the turn is saved.
			if (MScript.online) TBScript.Invoke("saveTurn", 0.15f);
		}
		
		// Only the multiplayer path records pTime, which starts the 0.7 s debounce.
		pTime = Time.time;
		
		SpinDone = !SpinDone;
	
		} else { // single player
			// Ignores touches while the key's parent animation is still playing.
			if (!((Animation)transform.parent.GetComponent(typeof(Animation))).isPlaying) {
			PScript.Spin();
			PScript.Spun = true;
			PScript.undoEnabled = false;
			PScript.madeMove = false;
			PScript.unHighlight();
			// turnsLeft is checked before takeTurn, so a value of 1 marks this as the final spin:
			// the lose text is shown and the key is disabled.
			if (MScript.turnsLeft <= 1) {
				MScript.loseText.SetActive(true);
				PScript.Key.GetComponent<Collider>().enabled = false;
				transform.parent.GetComponent<Animation>().Play("KeyDeactivate");
			}
			else transform.parent.GetComponent<Animation>().Play();
			GetComponent<AudioSource>().PlayOneShot(MScript.keyTwist);
			MScript.takeTurn();
			}
		}
	}
	else nextClick = true;
	}
	}
	
	/// <summary>
	/// Flips the cycle without spinning, so the next touch acts as the other half.
	/// </summary>
	public void triggerKey () {
		SpinDone = !SpinDone;
	}
}

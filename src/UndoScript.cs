/*
 * Shows the undo control for one player and performs the undo. Update fades the control in once
 * that player's move is at least 0.7 s old and undo is allowed. Update also replays a queued tap
 * and clears the player's switching flag. OnTouchDown applies the stored previous swap again
 * through the PlayerScript, and flips madeMove and, when unspun, the key's SpinDone. updatePlayer
 * rebinds the control to MScript.User.
 */
using UnityEngine;

public class UndoScript : MonoBehaviour
{
public GameObject Master;
public MasterScript MScript;
public int playerNum;

public GameObject Player;
public PlayerScript PScript;

public bool UndoRedo = true;
public bool Spun;
public bool nextClick;

public int keyRotTarget;

public float alphaTarget;

public int pKeyRotTarget;
public int keyRot;

public float pTime;

public void Start ()
{
	Master = GameObject.Find("MasterScript");
	MScript = Master.GetComponent<MasterScript>();
	
	Player = MScript.Players[playerNum];
	PScript = Player.GetComponent<PlayerScript>();
	
	keyRotTarget = -90;
	
	Color startColor = GetComponent<Renderer>().material.color;
	startColor.a = 0;
	// The control starts fully transparent.
	GetComponent<Renderer>().material.color = startColor;
}

public void Update ()
{
	UndoRedo = PScript.madeMove;

	if(!PScript.playerLock && PScript.undoEnabled && PScript.madeMove && (Time.time - PScript.lastMoveTime > 0.7f))
	{
		if(UndoRedo)
			keyRotTarget = -90;
		else
			keyRotTarget = 90;
			
		alphaTarget = 0.8f;
	}
	else
	{
		alphaTarget = 0;
	}


	Color color = GetComponent<Renderer>().material.color;
	// Lerping by deltaTime*4 gives a frame-rate-dependent fade of about a quarter second.
	color.a = Mathf.Lerp(color.a, alphaTarget, Time.deltaTime*4);
	GetComponent<Renderer>().material.color = color;
	
	if(pKeyRotTarget != keyRotTarget)
	{
		pKeyRotTarget = keyRotTarget;
		
	}
	
	// A tap made too soon after the last undo is queued, then replayed once 1 s has passed.
	if(Time.time - pTime > 1)
	{
		if(nextClick)
		{
			nextClick = false;
			OnTouchDown();
		}
	}
	
	if(Time.time - pTime > 0.7f)
	{
		PScript.switching = false;
	}
}

public void OnTouchDown()
{

	// Taps need the move to be more than 1 s old, while the control shows after 0.7 s. A tap in
	// between does nothing and is not queued.
	if(!PScript.playerLock && PScript.undoEnabled && PScript.madeMove && (Time.time - PScript.lastMoveTime > 1))
	{
		if(Time.time - pTime > 0.7f)
		{
			PScript.notifyUndo();

			PScript.enableBallScripts();
			PScript.c1.GetComponent<switchScript>().setUpSwitch(PScript.prevSwitch);
			PScript.makeSwitch(PScript.prevSwitch);
			// Toggling madeMove lets a second tap redo the swap.
			PScript.madeMove = !PScript.madeMove;
			pTime = Time.time;
			if(!PScript.Spun)
			{
				PScript.Key.GetComponent<KeyScript>().SpinDone = !PScript.Key.GetComponent<KeyScript>().SpinDone;
			}
			
			PScript.unHighlight();
			
			GetComponent<AudioSource>().PlayOneShot(MScript.undoSound);
			
			Application.targetFrameRate = 50;
		
		}
		else
			nextClick = true;
	}
	
}





public void updatePlayer()
{
	playerNum = MScript.User;

	Player = MScript.Players[playerNum];
	PScript = Player.GetComponent<PlayerScript>();

}
}

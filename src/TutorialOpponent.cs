/*
 * Plays the scripted opponent in the tutorial. Start seeds its slots from preset strings and also
 * turns spinString into a letter index. setToTut writes the seeded letters into the slots after
 * 0.1 s. automaticMove then runs one full turn on timers: it spins the rings, swaps the chosen
 * ball, and ends the turn.
 */
using UnityEngine;

public class TutorialOpponent : MonoBehaviour
{
public GameObject Master;
public MasterScript MScript;
public PlayerScript PScript;
public PlayerScript OScript;

public string initString;
public string initCenterString;
public string spinString;

private int[] initLetters = new int[10];
private int initCenterLetter;
private int spinLetter;

public bool showKey;
public bool showCenter;

public int ballToSwitch;




public void Update () 
{
	

}

// The preset strings become letter indexes, and the set letters replace the dealt ones once
// every ball has drawn its own.
public void Start()
{
	for (int i = 0; i < initLetters.Length; i++) initLetters[i] = System.Array.IndexOf(MScript.letterStrings, initString[i].ToString());
	initCenterLetter = System.Array.IndexOf(MScript.letterStrings, initCenterString);
	spinLetter = System.Array.IndexOf(MScript.letterStrings, spinString);
	// The letters are written 0.1 s later rather than right away.
	Invoke("setToTut", 0.1f);
}

public void setToTut()
{
	int i = 0;
	foreach(int n in initLetters)
	{
		PScript.slots[i].GetComponent<SlotScript>().SetBall(n);
		i++;
	}
	PScript.centralSlot.GetComponent<SlotScript>().SetBall(initCenterLetter);
}

public void revealCenter()
{
	PScript.centralSlot.GetComponent<Collider>().enabled = true;
	PScript.centralSlot.GetComponent<SlotScript>().currentBall.GetComponent<Renderer>().enabled = true;
	PScript.centralSlot.GetComponent<SlotScript>().currentBall.GetComponent<Light>().enabled = true;
}

public void revealKey()
{
	PScript.Key.SetActive(true);
	OScript.Key.SetActive(true);
}

public void automaticMove()
{
			// The steps must stay in this order and spaced apart: spin at 0.3 s, swap at 1 s, hand
			// over the turn at 2 s.
			Invoke("spinNow", 0.3f);
			
			Invoke("switchNow", 1);
			
			Invoke("moveNow", 2);
}


public void spinNow()
{
	MScript.rings.GetComponent<Rings>().ringSpinSet(spinLetter);
}

public void switchNow()
{
	PScript.enableBallScripts();
	PScript.c1.GetComponent<switchScript>().setUpSwitch(ballToSwitch);
	PScript.makeSwitch(ballToSwitch);
	if(!PScript.Spun)
	{
		// The key's SpinDone is flipped only when the player has not spun.
		PScript.Key.GetComponent<KeyScript>().SpinDone = !PScript.Key.GetComponent<KeyScript>().SpinDone;
	}
	
	PScript.autoSwapSound();
	PScript.madeMove = true;
}

public void moveNow()
{
	// switching is cleared before the turn passes on.
	PScript.switching=false;
	MScript.nextTurn();
}

}

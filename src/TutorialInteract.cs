/*
 * Scripts a tutorial round on top of the normal game. Start turns preset strings into letter
 * indexes, and setToTut writes them into the player's slots. After that, the event hooks madeWord,
 * changeDir, onSwap, onSpin, onDone and onUndo react to play. They swap textures drawn from
 * textures onto the tutorial, top and bottom texts, and they stage timed reveals through Invoke.
 * Inspector flags decide which reactions run. prevTexture and prevTopTex hold the text shown
 * before a swap so that onUndo can put it back.
 */
using UnityEngine;

public class TutorialInteract : MonoBehaviour
{
public GameObject Master;
public MasterScript MScript;
public PlayerScript PScript;
public PlayerScript OScript;

public string initString;
public string initCenterString;
public string spinString;

/// <summary>
/// Holds one index into MScript.letterStrings per slot. A letter that is not found gives -1.
/// </summary>
private int[] initLetters = new int[10];
private int initCenterLetter;
private int spinLetter;

public GameObject handObj;

public GameObject tutText;

public bool showKey;
public bool showCenter;

public Texture2D[] textures = new Texture2D[0];
private int texToLoad;

public bool changed;
public bool changed2;

public string nextLevel;

public bool handInitPlay = true;
public bool showTextOnWord = true;
public bool showTextOnReverse = true;

public GameObject bottomText;
public GameObject topText;

public bool showTop;

public AudioClip textChangeSound;
public bool stopHandOnWord = true;
public bool stopHandOnSwap;
public bool resetOnSwap;
public bool textOnSwap;
public int oopsSwap;
public bool textOnSpin;
public int oopsSpin;

public int rightSwap;
public bool swapBeforeSpin;
public bool playHandAnimOnWord;
public bool playHandOnSpin;

public string handAnim;

public bool showKeyOnStart;
public bool showTopOnStart;

public bool hideBottomOnSwap;
public bool hideBottomOnSpin;

public bool hideKeyOnSpin;
public bool hideKeyOnSwap;
public bool changeBottomOnSpin;
public int changeBottomTo;

public bool changeTopOnSpin;
public int ChangeTopSpinTo;

public bool changeTopTextOnSwap;
public int ChangeTopTo;

public bool changeBottomTextOnDone;
public int ChangeBottomToOnDone;

public float topAlphaTarget;
public float topfadeDelta;
public bool showKeyOnUndo;

public Texture2D prevTexture;
public Texture2D prevTopTex;

public int spinsSoFar;
public int turnsSoFar;

public int spinOnTurn;
public int swapOnTurn;

public void Update () {
	if(topText)
	{
		Color col;
		Color currentCol;
		if(showTop)
		{
			// While the player is selecting, the target is slightly below 0 so the fade reaches
			// full transparency quickly. Fading in takes 2.3 s, while fading out takes 0.15 s. For
			// example, alpha 1 with selecting on drops within a fraction of a second.
			topAlphaTarget = PScript.selecting ? -0.07f : 1;
			col = Color.grey;
			currentCol = topText.GetComponent<Renderer>().material.GetColor("_TintColor");
			col.a = Mathf.SmoothDamp(currentCol.a, topAlphaTarget, ref topfadeDelta, (topAlphaTarget > currentCol.a ? 2.3f : 0.15f));
		}
		else
		{
			col = new Color(0.5f, 0.5f, 0.5f, 0);
		}
		topText.GetComponent<Renderer>().material.SetColor("_TintColor", col);
	}
}

// The preset strings become letter indexes, and the set letters replace the dealt ones once
// every ball has drawn its own.
public void Start()
{
	// initString needs at least ten characters. Each character is looked up as a one-letter
	// string.
	for (int i = 0; i < initLetters.Length; i++) initLetters[i] = System.Array.IndexOf(MScript.letterStrings, initString[i].ToString());
	initCenterLetter = System.Array.IndexOf(MScript.letterStrings, initCenterString);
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



public void madeWord()
{
	// changed makes the word reaction run only once. The texture changes 0.25 s after the
	// animation starts.
	if(!changed && showTextOnWord)
	{
		changed = true;
		tutText.GetComponent<Animation>().Play();
		texToLoad = 1;
		Invoke("changeTex", 0.25f);
		MScript.musicObj.GetComponent<AudioSource>().PlayOneShot(textChangeSound);
	}

	if(stopHandOnWord)
	{
		handObj.GetComponent<Hand>().playHand = false;
	
	}
	
	if(playHandAnimOnWord)
	{
		handObj.GetComponent<Hand>().currentAnimation = handAnim;
	}
}

public void changeTex()
{
	tutText.GetComponent<Renderer>().material.mainTexture = textures[texToLoad];
}

public void changeDir()
{
	
	
	
	// This is a one-time timeline measured from the reversal. The top text appears at 5.5 s. At 8
	// s the tutorial text is destroyed and the centre is revealed. The hand starts at 8.7 s and
	// the bottom text appears at 10.5 s.
	if(!changed2 && showTextOnReverse)
	{
		changed2 = true;
		tutText.GetComponent<Animation>().Play();
		texToLoad = 2;
		Invoke("changeTex", 0.25f);
		MScript.musicObj.GetComponent<AudioSource>().PlayOneShot(textChangeSound);
		
		Invoke("revealTopText", 5.5f);
		
		Destroy(tutText, 8);
		
		Invoke("revealCenter", 8);
		Invoke("revealBottomText", 10.5f);
		
		handObj.GetComponent<Hand>().Invoke("startPlay", 8.7f);
	}
}

public void revealCenter()
{
	// Enables the collider, renderer and light of the central ball before asking MasterScript to
	// spin letter 15.
	PScript.centralSlot.GetComponent<Collider>().enabled = true;
				PScript.centralSlot.GetComponent<SlotScript>().currentBall.GetComponent<Renderer>().enabled = true;
				PScript.centralSlot.GetComponent<SlotScript>().currentBall.GetComponent<Light>().enabled = true;
	
	MScript.spinLetter(15);
}

public void revealTopText()
{
	MScript.musicObj.GetComponent<AudioSource>().PlayOneShot(textChangeSound);
	showTop = true;
}

public void revealBottomText()
{
	bottomText.GetComponent<Renderer>().enabled = true;
	MScript.musicObj.GetComponent<AudioSource>().PlayOneShot(textChangeSound);
	bottomText.GetComponent<Animation>().Play();
}

public void revealKey()
{
	PScript.Key.SetActive(true);
	OScript.Key.SetActive(true);
}

public void hideKey()
{
	PScript.Key.SetActive(false);
	OScript.Key.SetActive(false);
}

public void hideBottomText()
{
	bottomText.GetComponent<Renderer>().enabled = false;
}

public void showBottomText()
{
	bottomText.GetComponent<Renderer>().enabled = true;
}

public void hideTopText()
{
	topText.GetComponent<Renderer>().enabled = false;
}

public void onSwap()
{
	
	if(stopHandOnSwap)
	{
		handObj.GetComponent<Hand>().playHand = false;
	}
	
	if(textOnSwap)
	{
		// A swap counts as wrong when any of these holds: it is not rightSwap, it is not on turn
		// swapOnTurn, or it breaks the required order. For example, when swapBeforeSpin is true
		// and the player has already spun, swapBeforeSpin equals Spun and the swap is wrong.
		if(PScript.prevSwitch!=rightSwap || (swapBeforeSpin==PScript.Spun) || turnsSoFar!=swapOnTurn)
		{
			// The visible bottom text is saved so that onUndo can restore it.
			if(bottomText.GetComponent<Renderer>().enabled)
				prevTexture = (Texture2D)bottomText.GetComponent<Renderer>().material.mainTexture;
			// The swap error does not replace a spin error that is already shown.
			if(bottomText.GetComponent<Renderer>().material.mainTexture != textures[oopsSpin] || !textOnSpin)
			{
				showBottomText();
				bottomText.GetComponent<Renderer>().material.mainTexture = textures[oopsSwap];
			}
		}
		else
		{
		if(changeTopTextOnSwap)
		{
			if(topText.GetComponent<Renderer>().enabled)
				prevTopTex = (Texture2D)topText.GetComponent<Renderer>().material.mainTexture;
			topText.GetComponent<Renderer>().material.mainTexture = textures[ChangeTopTo];
		}
		if(bottomText.GetComponent<Renderer>().enabled)
			prevTexture = (Texture2D)bottomText.GetComponent<Renderer>().material.mainTexture;
		if(hideBottomOnSwap)bottomText.GetComponent<Renderer>().enabled = false;
		
		}
	}
	else
	{
		if(changeTopTextOnSwap)topText.GetComponent<Renderer>().material.mainTexture = textures[ChangeTopTo];
		if(hideBottomOnSwap)bottomText.GetComponent<Renderer>().enabled = false;
	
	}
	
	
	if(hideKeyOnSwap)hideKey();
		
}

public void onSpin()
{

	spinsSoFar++;

	if(playHandOnSpin)
	{
		handObj.GetComponent<Hand>().playHand = true;
	
	}


	if(hideKeyOnSpin)Invoke("hideKey", 0.2f);
	
	if(changeBottomOnSpin)bottomText.GetComponent<Renderer>().material.mainTexture = textures[changeBottomTo];
	if(changeTopOnSpin)topText.GetComponent<Renderer>().material.mainTexture = textures[ChangeTopSpinTo];
	
	
	if(hideBottomOnSpin)
	{
		hideBottomText();
		// Clearing prevTexture makes a later onUndo hide the bottom text rather than restore it.
		prevTexture = null;
	}
	
	if(textOnSpin)
	{
		// A spin is wrong on any turn other than spinOnTurn.
		if(turnsSoFar!=spinOnTurn)
		{		
			showBottomText();
			bottomText.GetComponent<Renderer>().material.mainTexture = textures[oopsSpin];
		}
	}
	
		
}

public void onDone()
{
// turnsSoFar rises before the check below, so the comparison uses the count that includes this
// turn.
turnsSoFar++;
	if(changeBottomTextOnDone)
	{
		if(bottomText.GetComponent<Renderer>().material.mainTexture != textures[oopsSwap] || !textOnSwap)
		{
			if(turnsSoFar<=swapOnTurn)
			{
				// The new texture is applied at 8 s while the text is hidden, then shown 0.1 s
				// later.
				Invoke("hideBottomText", 0.2f);
				Invoke("changeBottomDone", 8);
				Invoke("revealBottomText", 8.1f);
			}
		}
		else
		{
				showBottomText();
				bottomText.GetComponent<Renderer>().material.mainTexture = textures[oopsSpin];		
		}
	}
		
}

public void onUndo()
{
	if(showKeyOnUndo)revealKey();
	
		// The bottom text's visibility follows whether a saved texture exists.
		if(!prevTexture)
			hideBottomText();
			else showBottomText();
	
	if(textOnSwap)
	{
		// The saved text is restored only after a wrong swap or an off-turn swap. Each saved
		// texture is used once and then cleared.
		if(PScript.prevSwitch!=rightSwap || swapOnTurn != turnsSoFar)
		{
			if(prevTexture)
			{
				bottomText.GetComponent<Renderer>().material.mainTexture = prevTexture;
				prevTexture = null;
			}
		}
	}
	
	if(changeTopTextOnSwap)
	{
		if(prevTopTex)
		{
			topText.GetComponent<Renderer>().material.mainTexture = prevTopTex;
			prevTopTex = null;
		}
	
	}
		
}

public void changeBottomDone()
{
	bottomText.GetComponent<Renderer>().material.mainTexture = textures[ChangeBottomToOnDone];
}	

public void keySound()
{
	PScript.Key.GetComponent<AudioSource>().PlayOneShot(MScript.keyTwist);
}
}

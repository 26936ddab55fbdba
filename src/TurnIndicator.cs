/*
 * Drives the two turn markers, Blue and Gold, from the state of MasterScript on every frame. Each
 * Update first derives three flags: whose turn it is, whether the markers may show, and whether
 * the hint state is on. Those flags then set a target x position and a target alpha for each
 * marker. Both the marker and its first child particle ease toward those targets. nextTurn
 * advances the turn count that limits the hint state to the early turns.
 */
using UnityEngine;

public class TurnIndicator : MonoBehaviour
{
public GameObject Master;
public MasterScript MScript;
public bool textIn;

public bool isGold;
public bool Visi;

public float BlueOffset;
public float GoldOffset;

public GameObject Blue;
public GameObject Gold;

/// <summary>
/// Each SmoothDamp call keeps its own velocity field, because SmoothDamp carries velocity between
/// frames through ref. Sharing one field would couple two unrelated motions.
/// </summary>
public float moveBlueSpeed;
public float moveGoldSpeed;
public float alphaBlueSpeed;
public float alphaGoldSpeed;
public float alphaBlueParticleSpeed;
public float alphaGoldParticleSpeed;
public int totalTurns;
public void Start() {
	Master = GameObject.Find("MasterScript");
	MScript = Master.GetComponent<MasterScript>();
}

public void Update () 
{
	
	// Turn 0 belongs to Gold and any other turn to Blue.
	if(MScript.playersTurn == 0)
	{
		isGold = true;
	}
	else
	{
		isGold = false;
	}

	if(MScript.ringsMoving || MScript.gameWon || MScript.forceLock)
	{
		Visi = false;
	}
	else
	{
		Visi = true;
	}

	// Since totalTurns only rises through nextTurn, the hint shows on turns 0 and 1 only, until
	// the current player has moved.
	if(totalTurns < 2 && !MScript.Players[MScript.playersTurn].GetComponent<PlayerScript>().madeMove && !MScript.ringsMoving)
	{
		textIn = true;
	}
	else
	{
		textIn = false;
	}

	//BLUE stuffs
	
	//x pos
	Vector3 bluePos = Blue.transform.localPosition;
	// When the hint is on, the marker eases out to BlueOffset in about 0.35 s. When it is off, it
	// eases back to 0 in about 0.5 s.
	bluePos.x = Mathf.SmoothDamp(bluePos.x, (textIn ? BlueOffset : 0), ref moveBlueSpeed, (textIn ? 0.35f : 0.5f));
	Blue.transform.localPosition = bluePos;
	
	//alpha
	float alpha;
	
	if(textIn)
	{
		alpha = 0.65f;
	}
	else
	{
		alpha = 0.35f;
	}
	
	// A marker fades to 0 when the markers are hidden or when it is the other player's turn. For
	// example, on Gold's turn Blue always targets 0.
	if(!Visi || isGold) alpha = 0;

	Color blueColor = Blue.GetComponent<Renderer>().material.color;
	blueColor.a = Mathf.SmoothDamp(blueColor.a, alpha, ref alphaBlueSpeed, 0.25f);
	Blue.GetComponent<Renderer>().material.color = blueColor;
	
	GameObject turnParticle;
	// Assumes Blue has at least one child, the particle, which fades in step with the marker.
	turnParticle = Blue.transform.GetChild(0).gameObject;
	
	Color particleColor = turnParticle.GetComponent<Renderer>().material.color;
	particleColor.a = Mathf.SmoothDamp(particleColor.a, alpha, ref alphaBlueParticleSpeed, 0.25f);
	turnParticle.GetComponent<Renderer>().material.color = particleColor;
	
	
	//GOLD stuffs
	
	//x pos
	Vector3 goldPos = Gold.transform.localPosition;
	goldPos.x = Mathf.SmoothDamp(goldPos.x, (textIn ? GoldOffset : 0), ref moveGoldSpeed, (textIn ? 0.35f : 0.5f));
	Gold.transform.localPosition = goldPos;
	
	//alpha
	float alphaG;
	if(textIn)
	{
		alphaG = 0.65f;
	}
	else
	{
		alphaG = 0.32f;
	}
	
	// Mirrors the Blue check: Gold shows only on its own turn.
	if(!Visi || !isGold) alphaG = 0;
	
	Color goldColor = Gold.GetComponent<Renderer>().material.color;
	goldColor.a = Mathf.SmoothDamp(goldColor.a, alphaG, ref alphaGoldSpeed, 0.25f);
	Gold.GetComponent<Renderer>().material.color = goldColor;
	
	GameObject turnParticleG;
	turnParticleG = Gold.transform.GetChild(0).gameObject;
	
	Color particleColorG = turnParticleG.GetComponent<Renderer>().material.color;
	particleColorG.a = Mathf.SmoothDamp(particleColorG.a, alphaG, ref alphaGoldParticleSpeed, 0.25f);
	turnParticleG.GetComponent<Renderer>().material.color = particleColorG;

}

public void showText()
{
	textIn = true;
	
}

public void hideText()
{
	textIn = false;
}


/// <summary>
/// Schedules showText after 0.5 s and hideText after 3 s, so the flag is raised for about 2.5 s.
/// </summary>
public void flashText()
{
	Invoke("showText", 0.5f);
	Invoke("hideText", 3);
}



public void nextTurn()
{
	totalTurns++;
}



}

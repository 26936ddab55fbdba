/*
 * Drives one letter ball on a player's board. Each frame it eases the ball toward its current
 * slot, a switch target, a drag glide point or the inner ring's centre, parents it to the inner
 * ring while it sits in the central slot, and blends its tint and light color from selection,
 * highlight and turn state. Nearly all of that state is read from the shared MasterScript and the
 * owning PlayerScript, which Start looks up, so Start must run before Update or the other methods.
 * randomLetter draws letters from MScript.pool without replacement, and UpdateSelection moves the
 * player's current note and plays a pitched chime when the ball becomes selected.
 */
using System;
using UnityEngine;

[Serializable]
public partial class BallScript : MonoBehaviour
{
	//connections
	public GameObject Master;
	public MasterScript MScript;
	//Player
	public int playerNum;
	public GameObject Player;
	public PlayerScript PScript;
	
	public GameObject currentSlot;
	public int currentSlotNum;
	public Vector3 ballVelocity;
	public int letter;
	private float glowAmount;
	private float glowTarget;
	private Color colorTarget;
	private Color lightTarget;
	private Color currentColor;
	private Color currentLightColor;
	public int selected;
	public int nowSelected;
	public int highlighted;
	public bool moveReady; //has the ball moved to the proper position after landing in a slot?
	public float ballPutSpeed;
	public float glowAdd;
	public float glowMult;
	public float glowCMult;
	public float centerCAdd;
	public float centerCMult;
	public float centerLAdd;
	public float centerLMult;

	public BallScript()
	{
		ballPutSpeed = 0.1f;
		glowAdd = 0.63f;
		glowMult = 0.34f;
		glowCMult = 0.34f;
		centerCAdd = 0.15f;
		centerCMult = 1;
		centerLAdd = 0.48f;
		centerLMult = 0.35f;
	}
	
	public virtual void Start()
	{
		Master = GameObject.Find("MasterScript");
		MScript = (MasterScript) Master.GetComponent(typeof(MasterScript));
		// playerNum indexes MScript.Players, so it must be set before Start and lie within that
		// array.
		Player = MScript.Players[playerNum];
		PScript = (PlayerScript) Player.GetComponent(typeof(PlayerScript));
		randomLetter();
		GetComponent<Renderer>().material = MScript.letterMats[letter];
	}
	
	public virtual void Update()
	{
		Vector3 slotPos = currentSlot.transform.position;
		// glideTarg is the slot position pushed 2.5 along z, toward +z when MScript.User is 0 and
		// toward -z otherwise; it is used while dragging when this ball's slot is the mouse slot.
		Vector3 glideTarg = new Vector3(slotPos.x, slotPos.y, slotPos.z + ((MScript.User == 0) ? 2.5f : -2.5f));
		
		//check if we need to disable
		if( transform.position == currentSlot.transform.position && currentColor.a < 0.01f && currentSlot != PScript.centralSlot && !PScript.selecting && !PScript.dragging && highlighted < 1)
		{
			// Update stops running once the ball rests exactly on its slot with its tint alpha
			// below 0.01, outside the central slot, not highlighted, and while the player is
			// neither selecting nor dragging; something else must set enabled back to true for it
			// to move or fade again.
			enabled = false;
		}
		
		//update rotation
		if( !MScript.ringsMoving )
		{
			// Eases toward 180 degrees about y when z is at most 3.5, otherwise 0, at rate 6 per
			// second; skipped while the rings move.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, (transform.position.z <= 3.5f) ? 180 : 0, 0), Time.deltaTime*6);
		}
		
		// While the rings move, only the central-slot ball falls to the else branch, which pulls
		// it to the inner ring's origin.
		if( !MScript.ringsMoving || currentSlot != PScript.centralSlot )
		{
			//update position
			if( !PScript.dragging || transform.gameObject != PScript.dragObj )
			{
				// The ball being dragged is skipped here, so its position is left to MoveBall or
				// LiftBallTo.
				if( !PScript.dragging )
				{
					// During a switch the two swapped balls snap straight onto their switch
					// targets instead of easing.
					if( PScript.switching && PScript.switchBall1 == transform.gameObject )
					{
						transform.position = PScript.switchTarg1.transform.position;
					}
					else if( PScript.switching && PScript.switchBall2 == transform.gameObject )
					{
						transform.position = PScript.switchTarg2.transform.position;
					}
					else
					{
						// SmoothDamp carries its velocity in ballVelocity between frames; the
						// central slot uses a slower 0.185 second smoothing time instead of
						// ballPutSpeed.
						transform.position = Vector3.SmoothDamp(transform.position, slotPos, ref ballVelocity, (currentSlot != PScript.centralSlot) ? ballPutSpeed : 0.185f);
					}
				}
				else
				{
					if( currentSlot == PScript.mouseSlot )
					{
						transform.position = Vector3.Lerp(transform.position, glideTarg, Time.deltaTime*7);
					}
					else
					{
						transform.position = Vector3.Lerp(transform.position, slotPos, Time.deltaTime*10);
					}
				}
			}
		}
		else
		{
			if( transform.parent == MScript.innerRing.transform )
			{
				// Applies once the parent is the inner ring, which is set below, so the ball
				// settles at the ring's centre and turns with it.
				transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, Time.deltaTime*10);
			}
		}
		
		if( currentSlot == PScript.centralSlot && !MScript.gameWon )
		{
			// Parenting is decided again every frame, so leaving the central slot or winning the
			// game detaches the ball.
			transform.parent = MScript.innerRing.transform;
		}
		else
		{
			transform.parent = null;
		}
		
		//update colors
		glowTarget = ((nowSelected != 0 || highlighted != 0) ? 0.45f : 0) + (0.1f*Mathf.Sin((4*Mathf.PI*currentSlotNum)/10+PScript.SelDir*Time.time*4));
		glowAmount = Mathf.Lerp(glowAmount, glowTarget, Time.deltaTime*6);
		
		// These checks run in order and later ones win: unselected resets to transparent white,
		// highlighted applies the player color or red, selected applies white, and the
		// central-slot rules below override them all.
		if( nowSelected < 1 )
		{
			colorTarget = new Color(1, 1, 1, 0);
			lightTarget = new Color(1, 1, 1, 0);
		}
		if( highlighted >= 1 )
		{
			// Red is used only while a selection session is active, the selection is nonempty and
			// it is not correct.
			if( PScript.selCorrect || PScript.selLength == 0 || !PScript.selSession || !PScript.selecting )
			{
				colorTarget = MScript.playerColors[playerNum];
				// With glowAdd 0.63 and glowCMult 0.34, a glowAmount of 0.45 gives 0.63 - 0.153 =
				// 0.477, so more glow lowers alpha here.
				colorTarget.a = glowAdd - (glowAmount*glowCMult);
				lightTarget = MScript.playerColors[playerNum];
				lightTarget.a = glowAdd - (glowAmount*glowMult);
			}
			else
			{
				colorTarget = new Color(1f, 0.3f, 0.3f, glowAmount);
				lightTarget = new Color(1f, 0.3f, 0.3f, glowAmount);
			}
		}
		if( nowSelected >= 1 )
		{
			colorTarget = new Color(1, 1, 1, glowAmount);
			colorTarget.a = glowAdd - (glowAmount*glowCMult);
			lightTarget = new Color(1, 1, 1, glowAmount);
			lightTarget.a = glowAdd - (glowAmount*glowMult);
		}
		
		//set center slot color
		if( currentSlot == PScript.centralSlot && !PScript.madeMove )
		{
			if( PScript.Spun )
			{
				colorTarget = new Color(1, 1, 1, 0.05f-glowAmount);
				lightTarget = new Color(1, 1, 1, 0.48f-(glowAmount*0.35f));
			}
			else
			{
				// Before a spin, the centre uses the last player color when User is 0 and the
				// first otherwise.
				colorTarget = (MScript.User == 0) ? MScript.playerColors[MScript.playerColors.Length-1] : MScript.playerColors[0];
				colorTarget.a = centerCAdd - (glowAmount*centerCMult);
				lightTarget = (MScript.User == 0) ? MScript.playerColors[MScript.playerColors.Length-1] : MScript.playerColors[0];
				lightTarget.a = centerLAdd - (glowAmount*centerLMult);
			}
			Color slotLightColor = lightTarget;
			// Backlight alpha falls from 1 as glow grows; glowAmount 0.2 gives 0.4.
			slotLightColor.a = 1 - glowAmount*3;
			if( !MScript.gameWon )
				MScript.backlightTarget = slotLightColor;
		}
		
		//if the player made a move, make the center slot light black
		if( currentSlot == PScript.centralSlot && PScript.madeMove && !MScript.gameWon )
		{
			MScript.backlightTarget = Color.black;
		}
		
		//determining turn status affects light colors
		if( currentSlot == PScript.centralSlot && MScript.online && MScript.User != MScript.playersTurn && !MScript.gameWon )
		{
			// In online play on the other user's turn, the centre ball and backlight go fully
			// transparent, overriding everything above.
			MScript.backlightTarget.a = 0;
			colorTarget.a = 0;
			lightTarget.a = 0;
		}

		currentColor = Color.Lerp(currentColor, colorTarget, Time.deltaTime*4);
		currentLightColor = Color.Lerp(currentLightColor, lightTarget, Time.deltaTime*4);
		// Light alpha is scaled by 5 and range is 3.8 times alpha clamped to 0..2, so alpha above
		// about 0.53 gives full range.
		GetComponent<Light>().color = new Color(currentLightColor.r, currentLightColor.g, currentLightColor.b, 5.0f*currentLightColor.a);
		GetComponent<Light>().range = Mathf.Clamp(3.8f*currentLightColor.a, 0, 2);
		// Writes the tint to the second material, so the renderer needs at least two materials.
		GetComponent<Renderer>().materials[1].SetColor("_TintColor", currentColor);
	}

	public virtual void MoveBall( Vector2 Position )
	{
		// Lerps from the current position toward an offset of four times the input, x inverted, at
		// z -2.5; it covers only part of the way per call and is meant to be called every frame.
		transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x-(Position.x*4), transform.position.y+(Position.y*4), -2.5f), Time.deltaTime*10);
	}
	
	public virtual void LiftBallTo( Vector3 Position )
	{
		// A plane facing -z through the pickup plane object; the screen point is cast onto it and
		// the ball eased toward the hit plus ballDragOffset. If the ray misses the plane, the ball
		// stays put.
		Plane backPlane = new Plane(-Vector3.forward, MScript.pickupPlane.transform.position);
		Ray touchRay = Camera.main.ScreenPointToRay(Position);
		float rayDistance = 100; 
		
		if(backPlane.Raycast(touchRay, out rayDistance))
		{
			transform.position = Vector3.Lerp(transform.position, touchRay.GetPoint(rayDistance) + MScript.ballDragOffset, Time.deltaTime*16);
		}
	}
	
	public virtual void UpdateSelection()
	{
		// Comparing selected with nowSelected handles each change once: on selection the letter's
		// interval is added, the note wrapped by 12 into -6..8, and a chime played; on deselection
		// the interval is subtracted with no wrap or sound.
		if( nowSelected == 0 && selected == 1 )
		{
			PScript.currentNote = PScript.currentNote + MScript.intervals[letter];
			
			//hard-coded pentatonic scale
			if( PScript.currentNote < -6 )
				PScript.currentNote = PScript.currentNote+12;
			if( PScript.currentNote > 8 )
				PScript.currentNote = PScript.currentNote-12;
			
			// currentNote 3 gives pitch 1 + 0.252 = 1.252.
			currentSlot.GetComponent<AudioSource>().pitch = 1+PScript.currentNote*0.084f;
			currentSlot.GetComponent<AudioSource>().PlayOneShot(MScript.glassRing);
		}
		if( nowSelected == 1 && selected == 0 )
		{
			PScript.currentNote = PScript.currentNote - MScript.intervals[letter];
		}
		//update this if there are any changes
		nowSelected = selected;
	}
	
	public virtual void highlightBall( int amount )
	{
		highlighted = amount;
	}

	public virtual void randomLetter()
	{
		int i;
		// When every pool entry has been drawn, all flags are cleared and drawing starts over.
		if( MScript.ballsLeft == 0 )
		{
			MScript.ballsLeft = MScript.pool.Length;
			for( i = 0; i < MScript.poolPicked.Length; i++ )
			{
				MScript.poolPicked[i] = false;
			}
		}
		// Picks the k-th unpicked entry for k in 1..ballsLeft; with flags false,true,false and k
		// 2, index 2 is chosen. This relies on ballsLeft matching the count of false flags.
		int randNumber = UnityEngine.Random.Range(1, MScript.ballsLeft+1);
		int unpickedCount = 0;
		
		for( var a = 0; a < MScript.poolPicked.Length; a++ )
		{
			if( !MScript.poolPicked[a] )
			{
				unpickedCount++;
			}
			
			if( unpickedCount == randNumber && !MScript.poolPicked[a] )
			{
				letter = MScript.pool[a];
				GetComponent<Renderer>().material = MScript.letterMats[letter];
				MScript.poolPicked[a] = true;
				MScript.ballsLeft = MScript.ballsLeft-1;
				break;
			}
		}
	}
	
	public virtual void SetLetter( int sLetter )
	{
		// Sets the letter directly without touching the pool bookkeeping.
		letter = sLetter;
		GetComponent<Renderer>().material = MScript.letterMats[letter];
	}

	public virtual void Main()
	{
	}
}

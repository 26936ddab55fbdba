/*
 * Animates a swap between a player's central slot and another slot. setUpSwitch turns this object
 * to the chosen slot, aims the child c2 at 180 degrees and records both balls in PlayerScript;
 * Update then eases c2 toward that angle while PlayerScript.switching stays set.
 */
using UnityEngine;

[System.Serializable]
public class switchScript : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript;
	public int playerNum;
	public GameObject Player;
	public PlayerScript PScript;

	public GameObject c2;
	public float c2Targ;
	public float c1Rot;
	public float c2Rot;

	public float rotVelocity;
	public bool pSwitching;
	
	public virtual void  Start ()
	{
		Master = GameObject.Find("MasterScript");
		MScript = Master.GetComponent(typeof(MasterScript)) as MasterScript;
		// playerNum must be set in the Inspector and be a valid index into MasterScript.Players
		// before Start runs.
		Player = MScript.Players[playerNum];
		PScript = Player.GetComponent(typeof(PlayerScript)) as PlayerScript;
	}
	
	public virtual void  Update (){
	
		c2Rot = Mathf.SmoothDampAngle(c2Rot, c2Targ, ref rotVelocity, 0.25f);
		// Outside a switch the angle and its speed snap back to 0 each frame, ready for the next
		// flip.
		if(!PScript.switching)	c2Rot = rotVelocity = 0;
		c2.transform.localEulerAngles = new Vector3(c2Rot, 0, 0);
		
		pSwitching = PScript.switching;
	}
	
	public virtual void  setUpSwitch ( int slotNum  ){
	
		// Slots are 36 degrees apart, so slotNum 3 turns this object to 108 degrees about Z.
		int pos = 36 * slotNum;
		
		Vector3 angles = transform.localEulerAngles;
		angles.z = pos;
		transform.localEulerAngles = angles;
		
		c2Targ = 180;
		
		PScript.switchBall1 = (PScript.centralSlot.GetComponent(typeof(SlotScript)) as SlotScript).currentBall;
		PScript.switchBall2 = (PScript.slots[slotNum].GetComponent(typeof(SlotScript)) as SlotScript).currentBall;
		PScript.switching = true;
	}
	
	public virtual void  Main (){}
}

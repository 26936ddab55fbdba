/*
 * Caches MasterScript at start, and a GameManager when a Manager object exists, alongside
 * Inspector-set position and scale values for several device layouts.
 */
using UnityEngine;

[System.Serializable]
public class transToFit2 : MonoBehaviour
{
	
	private GameObject Master;
	private MasterScript MScript; 
	private GameManager Manager;
	public bool useScales;
	public bool usePositions;
	public Vector3 oldiPadPos;
	public Vector3 oldiPadScale;
	public Vector3 oldiPhonePos;
	public Vector3 oldiPhoneScale;
	public Vector3 newiPhonePos;
	public Vector3 newiPhoneScale;
	
	public virtual void  Start (){
		Master = GameObject.Find("MasterScript");
		MScript = Master.GetComponent(typeof(MasterScript)) as MasterScript;
		
		// The lookup is guarded, so Manager stays null in scenes that have no object named
		// Manager.
		if(GameObject.Find("Manager")) Manager = (GameObject.Find("Manager").GetComponent(typeof(GameManager)) as GameManager);
	
	}
	
	public virtual void  Update (){
			
	}
	
	public virtual void  Main (){}
}

/*
 * Caches the MasterScript reference at start and holds Inspector-set lists of positions and
 * scales, each with a flag saying whether to use it.
 */
using UnityEngine;

[System.Serializable]
public class transToFit : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript; 
	public bool usePositions;
	public Vector3[] positions;
	public bool useScales;
	public Vector3[] scales;
	
	public virtual void  Start (){
	Master = GameObject.Find("MasterScript");
	MScript = Master.GetComponent(typeof(MasterScript)) as MasterScript;
	
	}
	
	public virtual void  Main (){}
}

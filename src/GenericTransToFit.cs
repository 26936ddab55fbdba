/*
 * Holds a GameManager reference, three pairs of position and scale vectors, and flags for which of
 * them to apply; it has no methods.
 */
using UnityEngine;

[System.Serializable]
public class GenericTransToFit : MonoBehaviour {
	public GameManager Manager;
	
	public bool useScales;
	public bool usePositions;
	
	public Vector3 oldiPadPos;
	public Vector3 oldiPadScale;
	public Vector3 oldiPhonePos;
	public Vector3 oldiPhoneScale;
	public Vector3 newiPhonePos;
	public Vector3 newiPhoneScale;
	
	public bool sendYToObject;
}

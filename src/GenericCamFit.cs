/*
 * Holds three angle values and, at Start, looks up a GameManager on Manager, falling back to
 * FauxManager. Manager stays null when neither object exists.
 */
using UnityEngine;

[System.Serializable]
public class GenericCamFit : MonoBehaviour {
	public GameManager Manager;
	
	public float OldiPadAngle = 38.4f;
	public float OldiPhoneAngle = 41.2f;
	public float NewiPhoneAngle = 47.8f;
	
	public void Start () {
		if (GameObject.Find("Manager")) Manager = (GameManager) GameObject.Find("Manager").GetComponent(typeof(GameManager));
		else if (GameObject.Find("FauxManager")) Manager = (GameManager) GameObject.Find("FauxManager").GetComponent(typeof(GameManager));
		
		if (Manager) {
		}
	}
}

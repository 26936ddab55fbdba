/*
 * Fades this object's material alpha, and that of its first child, toward 1 when Visi and Visi2
 * are both true and toward -0.07 otherwise. Start caches MasterScript and, if Manager exists, its
 * TurnBasedMaster. viewMain asks the master's MenuScript to show the menu screen.
 */
using UnityEngine;

[System.Serializable]
public class playerTextScript : MonoBehaviour {
	public GameObject Master;
	public MasterScript MScript;
	
	public GameObject ManagerObj;
	public TurnBasedMaster TBScript;
	
	public bool Visi = true;
	public bool Visi2 = true;
	
	public float fadeDelta;
	public float alphaTarget;
	
	public void Start () {
		Master = GameObject.Find("MasterScript");
		MScript = (MasterScript) Master.GetComponent(typeof(MasterScript));
		
		if (GameObject.Find("Manager")) {
		ManagerObj = GameObject.Find("Manager");
		TBScript = (TurnBasedMaster) ManagerObj.GetComponent(typeof(TurnBasedMaster));
		}
	}
	
	public void Update () {
	
	}

	public void viewMain () {
		MScript.MenuScript.showMenuScreen();
	}
	

	public void FixedUpdate () {
		// A target just below zero lets the smoothing, which slows near its target, pass zero
		// instead of creeping toward it.
		if (Visi == true && Visi2 == true) alphaTarget = 1; else alphaTarget = -0.07f;
		// Fading out uses a 0.15 s smooth time and fading in uses 2.3 s. Example: with alpha 1,
		// hiding targets -0.07, which is below 1, so the quick time is chosen.
		float fadeValue = Mathf.SmoothDamp(GetComponent<Renderer>().material.color.a, alphaTarget, ref fadeDelta, alphaTarget <= GetComponent<Renderer>().material.color.a ? 0.15f : 2.3f);
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, fadeValue);
		// The child gets the same alpha, so it fades together with its parent.
		transform.GetChild(0).GetComponent<Renderer>().material.color = new Color(transform.GetChild(0).GetComponent<Renderer>().material.color.r, transform.GetChild(0).GetComponent<Renderer>().material.color.g, transform.GetChild(0).GetComponent<Renderer>().material.color.b, fadeValue);
	}
	
	/// <summary>
	/// Checks for TurnBasedMaster but takes no action in either case.
	/// </summary>
	public void viewOtherGames () {
		if (TBScript) {
	}
	}
}

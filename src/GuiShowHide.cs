/*
 * Show and Hide turn this object's Renderer on or off; the other methods are empty and guiScript
 * is never read here.
 */
using UnityEngine;

[System.Serializable]
public class GuiShowHide : MonoBehaviour {
	
	public GameObject guiScript;
	
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void OnTouchDown () {
	
	}

	public void Show () {
		GetComponent<Renderer>().enabled = true;
	}

	public void Hide () {
		GetComponent<Renderer>().enabled = false;
	}
}

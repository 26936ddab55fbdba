using UnityEngine;

[System.Serializable]
public class GuiShowHide : MonoBehaviour {
	
	public GameObject guiScript;
	
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	/// <summary>
	/// Does nothing on touch.
	/// </summary>
	public void OnTouchDown () {
	
	}
}

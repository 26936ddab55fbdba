/*
 * Draws fadeTex over the whole screen at the opacity in alpha, and switches between game and menu
 * views. transitionToMenu toggles menuActive and applies gameMask or menuMask to both the main
 * camera's culling and its TouchConvert layerMask, so touches reach only visible layers. The
 * static menuShown records which view is showing.
 */
using UnityEngine;

[System.Serializable]
public class guiFader : MonoBehaviour {
	public Texture2D fadeTex;
	public float alpha;
	public float maxVolume = 0.5f;
	public GameObject musicObj;
	
	/// <summary>
	/// -1 selects every layer, so both views show everything until the masks are set.
	/// </summary>
	public LayerMask gameMask = -1;
	public LayerMask menuMask = -1;
	
	public bool menuActive;
	
	public GameObject soundToggle;

	[System.NonSerialized]
	public static bool menuShown;

	public void Awake () {
		if (musicObj) {
		}
	}
	
	public void Update () {
	}

	public void OnGUI () {
		if (alpha > 0) {
			GUI.color = Color.white;
			Color temp = GUI.color;
			temp.a = alpha;
			GUI.color = temp;
			// The extra 10 pixels make sure the rectangle covers the screen edges.
			GUI.DrawTexture(new Rect(0, 0, Screen.width + 10, Screen.height + 10), fadeTex);
			// GUI.color is shared by later GUI drawing in this pass, so it is reset to opaque
			// white here.
			GUI.color = Color.white;
		}
		if (musicObj) {
		}
	}
	
	public void transitionToMenu () {
		if (menuActive) {
			showGame();
			menuActive = false;
		}
		else {
			showMenu();
			menuActive = true;
		}
	}
	
	public void showGame () {
		Camera.main.cullingMask = gameMask;
		((TouchConvert) Camera.main.GetComponent(typeof(TouchConvert))).layerMask = gameMask;
		menuShown = false;
	}

	public void showMenu () {
		Camera.main.cullingMask = menuMask;
		((TouchConvert) Camera.main.GetComponent(typeof(TouchConvert))).layerMask = menuMask;
		menuShown = true;
	}
}

using UnityEngine;

[System.Serializable]
public class TipPage : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	/// <summary>
	/// Swaps the sprite before setting "In", so the page animates in already showing its new
	/// content.
	/// </summary>
	public void showPage (Sprite pageToShow) {
		((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = pageToShow;
		((Animator) GetComponent(typeof(Animator))).SetBool("In", true);
	}

	public void hidePage () {
		((Animator) GetComponent(typeof(Animator))).SetBool("In", false);
	}
}

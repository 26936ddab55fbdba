/*
 * Hides its renderer at Start, then from 2 s on repeatedly shows it and plays currentAnimation, or
 * the default clip when that string is empty, while playHand is set.
 */
using UnityEngine;

[System.Serializable]
public class Hand : MonoBehaviour {
	
	public bool playHand = true;
	
	public float handFreq = 5;
	
	public string currentAnimation;
	
	public void Start () {
		GetComponent<Renderer>().enabled = false;
		// handFreq is read only here, so changing it later does not change the repeat interval.
		InvokeRepeating("playAnim", 2, handFreq);
	}
	
	public void Update () {
	
	}
	
	public void playAnim () {
		if (playHand) {
		GetComponent<Renderer>().enabled = true;
		if (currentAnimation != string.Empty) GetComponent<Animation>().Play(currentAnimation);
		else GetComponent<Animation>().Play();
		}
	}
	
	public void startPlay () {
		playHand = true;
	}
}

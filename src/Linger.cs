using UnityEngine;

[System.Serializable]
public class Linger : MonoBehaviour {
	
	public bool thisIsObject = false;

	// Use this for initialization
	public void Start () {
		// The object survives scene loads until delayedDestroy is called.
		DontDestroyOnLoad(gameObject);
	}
	
	public void delayedDestroy () {
		thisIsObject = true;
		// Destroyed 5 seconds later plus a further 0.4s.
		Invoke("DestroyNow", 5);
	}
	
	public void DestroyNow () {
		if (thisIsObject) Destroy(gameObject, 0.4f);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}

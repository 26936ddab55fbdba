/*
 * While enabled, this checks internet reachability every 4 seconds, first after 0.1 s. It sets the
 * fade target to 0.34 when the network is unreachable and to 1 otherwise. FixedUpdate smooths
 * FixDiffuseSprite.fadeLevel toward that target.
 */
using UnityEngine;

[System.Serializable]
public class FadeOnline : MonoBehaviour {	
	
	private FixDiffuseSprite fixSprite;
	
	public float fadeTarget;
	
	public float fadeVel;
	
	public void Start () {
		fixSprite = (FixDiffuseSprite) GetComponent(typeof(FixDiffuseSprite));
		}
	
	public void OnEnable () {
		InvokeRepeating("checkAuthenticated", 0.1f, 4);
	}
	
	/// <summary>
	/// Stops the polling so enabling the object again does not add a second repeat.
	/// </summary>
	public void OnDisable () {
		CancelInvoke();
	}
	
	public void FixedUpdate () {
	fixSprite.fadeLevel = Mathf.SmoothDamp(fixSprite.fadeLevel, fadeTarget, ref fadeVel, 0.3f);
	}
	
	public void checkAuthenticated () {
		fadeTarget = (Application.internetReachability == NetworkReachability.NotReachable) ? 0.34f : 1;
	}
}

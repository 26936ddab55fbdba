/*
 * visitSite has an empty body, so calling it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class VisitWebsite : MonoBehaviour {
	
	public void visitSite () {
	}
}

/*
 * Turns the mouse or the first touch into a ray each frame and reports hits to the objects
 * themselves by SendMessage: OnTouchDown on press, OnTouchOver while over, OnTouchEnter and
 * OnTouchExit when the hovered object changes, OnTouchDrag while held, and OnTouchUp plus
 * OnTouchUpAsButton on release. 3D colliders are tested before 2D ones. The static touchPosition,
 * TouchCount and touching share this state with other scripts.
 */
using UnityEngine; using System.Collections;

[System.Serializable]
public class TouchConvert : MonoBehaviour
{
	public LayerMask layerMask = -1;
	[System.NonSerialized]
	public static Vector3 touchPosition;
	public GameObject overObj;
	private GameObject pOverObj;
	[System.NonSerialized]
	public static int TouchCount;
	private int pTouchCount;
	public GameObject heldObj;
	public bool dragging;
	public bool tapDown;
	public bool tapUp;
	[System.NonSerialized]
	public static bool touching;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		TouchCount = Input.touchCount;
		
		// A held left mouse button counts as one touch only when there are no real touches.
		if ( Input.touchCount == 0 && Input.GetMouseButton (0) ) TouchCount = 1;
		
		Ray ray = new Ray();
		if ( TouchCount > 0 ) {
			touching = true;
		
			if ( Input.touchCount == 0 && Input.GetMouseButton (0) ) {
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				touchPosition = Input.mousePosition;
			} else if ( TouchCount > 0 ) {
				ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
				
				touchPosition = new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0);
			}
		}else touching = false;
		
		RaycastHit hit = new RaycastHit();
		RaycastHit2D hit2D;
		
		if ( TouchCount == 0 ) {
			if ( pTouchCount > 0 ) {
				tapUp = true;
				if ( dragging ) {
					heldObj.SendMessage("OnTouchUp", null, SendMessageOptions.DontRequireReceiver);
					// overObj still holds last frame's hit here, so this fires only when the
					// release happens over the object first pressed.
					if ( heldObj == overObj ) heldObj.SendMessage("OnTouchUpAsButton", null, SendMessageOptions.DontRequireReceiver);
					dragging = false;
				}
				heldObj = null;
				overObj = null;
			}
		} else {
			if ( pTouchCount == 0 ) tapDown = true;
			
			
			if ( Physics.Raycast (ray, out hit, Mathf.Infinity, layerMask) ) {
				overObj = hit.transform.gameObject;
				overObj.SendMessage("OnTouchOver", null, SendMessageOptions.DontRequireReceiver);
				if ( tapDown ) {
					heldObj = overObj;
					dragging = true;
					heldObj.SendMessage("OnTouchDown", null, SendMessageOptions.DontRequireReceiver);
				}
			}else{
			
				hit2D = Physics2D.GetRayIntersection ( ray, Mathf.Infinity, layerMask );
				if ( hit2D ) {
					overObj = hit2D.transform.gameObject;
					overObj.SendMessage("OnTouchOver", null, SendMessageOptions.DontRequireReceiver);
					if ( tapDown ) {
						heldObj = overObj;
						dragging = true;
						heldObj.SendMessage("OnTouchDown", null, SendMessageOptions.DontRequireReceiver);
					}
				}else overObj = null;
			}
		}
		
		
		// Because release clears overObj while pOverObj keeps last frame's object, a release also
		// sends OnTouchExit.
		if ( pOverObj != overObj ) {
			if ( pOverObj ) pOverObj.SendMessage ("OnTouchExit", null, SendMessageOptions.DontRequireReceiver);
			if ( overObj ) overObj.SendMessage ("OnTouchEnter", null, SendMessageOptions.DontRequireReceiver);
		}
		if ( dragging ) heldObj.SendMessage("OnTouchDrag", null, SendMessageOptions.DontRequireReceiver);
		
		// The edge flags are cleared and the previous values stored last, so the next frame
		// detects press and release by comparing against pTouchCount.
		tapUp = false;
		tapDown = false;
		pTouchCount = TouchCount;
		pOverObj = overObj;
		
	}
	
	public virtual void  Main (){}
}

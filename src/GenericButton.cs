/*
 * Touch button that scales up while pressed, can pulse, and on release sends functionToCall to
 * itself or its parent. Touch messages arrive as OnTouchDown, Enter, Exit and Up; selected means
 * the touch began here, activated means it is still over the button, so sliding off and back
 * re-arms it. Presses and releases are also reported as childButtonDown and childButtonUp to the
 * parent and to sendClicksTo.
 */
using System;
using UnityEngine;

[Serializable]
public partial class GenericButton : MonoBehaviour
{
	public bool activated;
	public bool selected;
	public String functionToCall;
	public bool messageSelf;
	private Vector3 startSpriteScale;
	private float spriteScaleFactor;
	private float spriteScaleSpeed;
	private bool loaded;
	public bool buttonLocked;
	public bool deactivateOnMove;
	public GameObject sendClicksTo;
	public bool pulse;

	public GenericButton()
	{
		spriteScaleFactor = 1;
	}
	
	public virtual void Start()
	{
		//wait briefly to set initial scale
		Invoke("rememberScale", 0.2f);
	}
	
	public virtual void rememberScale()
	{
		startSpriteScale = transform.localScale;
		loaded = true;
	}
	
	public virtual void Update()
	{
		//animate sprite scale
		if( activated && selected )
			spriteScaleFactor = Mathf.SmoothDamp(spriteScaleFactor, (activated) ? 1.2f : 1, ref spriteScaleSpeed, 0.2f);
		else
			spriteScaleFactor = Mathf.Lerp(spriteScaleFactor, (activated) ? 1.2f : 1, Time.deltaTime*6);
		if( pulse )
		{
			// Adds up to 0.02 per frame on a sine of about 0.8 Hz on top of the eased factor.
			spriteScaleFactor += (Mathf.Sin(Time.timeSinceLevelLoad*5))*0.02f;
		}
		

		//check to make sure the start scale of the sprite has been obtained
		if( loaded )
			transform.localScale = startSpriteScale*spriteScaleFactor;
	}
	
	public virtual void FixedUpdate()
	{
		//check if the touch has moved
		if( Input.touchCount != 0 && Input.touches[0].phase == TouchPhase.Moved )
		{
			if( deactivateOnMove )
			{
				if( activated || selected )
				{
					selected = false;
					activated = false;
					if( transform.parent )
						transform.parent.gameObject.SendMessage("childButtonUp", SendMessageOptions.DontRequireReceiver);
					if( sendClicksTo )
						sendClicksTo.SendMessage("childButtonUp", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	public virtual void OnTouchDown()
	{
		// buttonLocked blocks new presses only; a press already under way can still finish.
		if( (!buttonLocked) && loaded )
		{
			activated = true;
			selected = true;
			if( transform.parent )
				transform.parent.gameObject.SendMessage("childButtonDown", SendMessageOptions.DontRequireReceiver);
			if( sendClicksTo )
				sendClicksTo.SendMessage("childButtonDown", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnTouchExit()
	{
		activated = false;
	}
	
	public virtual void OnTouchEnter()
	{
		if( selected )
			activated = true;
	}
	
	public virtual void OnTouchUp()
	{
		// functionToCall is sent only if the touch is still over the button, but childButtonUp is
		// sent either way.
		if( activated )
		{
			if( messageSelf )
				SendMessage(functionToCall, SendMessageOptions.DontRequireReceiver);
			else if( transform.parent )
				transform.parent.gameObject.SendMessage(functionToCall, SendMessageOptions.DontRequireReceiver);
			activated = false;
		}
		selected = false;
		if( transform.parent )
			transform.parent.gameObject.SendMessage("childButtonUp", SendMessageOptions.DontRequireReceiver);
		if( sendClicksTo )
			sendClicksTo.SendMessage("childButtonUp", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void hideButton()
	{
		// Without its collider the button stops receiving touches but stays visible.
		GetComponent<Collider>().enabled = false;
	}
	
	public virtual void showButton()
	{
		GetComponent<Collider>().enabled = true;
	}

	public virtual void Main()
	{
	}
}

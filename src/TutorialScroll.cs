/*
 * Scrolls a row of child pages sideways by touch and settles on the page nearest the screen
 * centre. Update records where a touch lands when it begins, and calls ClosestPage when it ends.
 * LateUpdate moves the row with the finger, or eases the chosen page's centre back to world x 0.
 * ClosestPage picks that page and switches its Animator's Playing flag on, after switching the
 * previous page's flag off.
 */
using UnityEngine;

public class TutorialScroll : MonoBehaviour
{
public Vector3 initPoint;
public Vector3 initPos;

public float pY;
public float speed;

public GameObject closestPage;
public int closestIndex;

public GameObject topPage;
public GameObject bottomPage;

public float dampSpeed;

/// <summary>
/// Indexed by child position, so the row assumes at most ten children.
/// </summary>
public Animator[] animators = new Animator[10];

public bool lockScroll;

public int pTouchCount;

public GameObject cameraRig;

public int dimension = 1;

public Dots dotObj;

public void Start ()
{
	ClosestPage();
	
	for(int i = 0; i<transform.childCount; i++)
	{
		if(transform.GetChild(i).GetComponent<Animator>())
			animators[i] = transform.GetChild(i).GetComponent<Animator>();
	}
	
}


public void Update () 
{
	if(Input.touchCount >0 && pTouchCount == 0)
	{
		// Touches are projected onto a plane through this object facing the camera axis, so finger
		// movement converts to world x.
		Plane plane = new Plane(-Vector3.forward, transform.position);
		Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
		
		float distance = 100;
		
		if(plane.Raycast(ray, out distance))
		{
			initPoint = ray.GetPoint(distance);
		}
		initPos = transform.position;
	}
	
	if(Input.touchCount == 0 && pTouchCount>0)
	{
		ClosestPage();
	}
}

public void LateUpdate()
{
	if(Input.touchCount >0 && !lockScroll)
	{
		Plane plane = new Plane(-Vector3.forward, transform.position);
		Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
		
		float distance = 100;
		Vector3 point;
		
		if(plane.Raycast(ray, out distance))
		{
			
			point = ray.GetPoint(distance);
		
			float xDelta;
			float xPos;
			xDelta = point.x - initPoint.x;

			// The target is the start position plus the finger's travel. For example, start x 2
			// and a finger 1.5 to the left gives a target of 0.5.
			xPos = initPos.x + xDelta;
			Vector3 pos = transform.position;
			pos.x = Mathf.SmoothDamp(pos.x, xPos, ref dampSpeed, 0.03f);
			transform.position = pos;
			
			// speed is the change in target since the previous frame. pY then becomes this frame's
			// target.
			speed = xPos - pY;
			pY = initPos.x + xDelta;
		}
	}
	else
	{
		speed *= 0.6f;
		if(closestPage)
		{
		
		Vector3 pos = transform.position;
		// The target shifts the row by the page's own world x. For example, row x 5 with the page
		// at 2 gives a target of 3, which lands the page at 0.
		pos.x = Mathf.SmoothDamp(pos.x, pos.x - closestPage.transform.position.x, ref dampSpeed, 0.25f);
		transform.position = pos;
		}	
	}
	
	
	pTouchCount = Input.touchCount;

}


public void ClosestPage()
{
	Vector3[] pagePositions = new Vector3 [transform.childCount];
	float cameraDistance;
	float smallestCD = 10000;
	
	int index = 0;
	
	for(int i = 0; i<transform.childCount; i++)
	{
		if(transform.GetChild(i).Find("pageCent"))
		{
		
			pagePositions[i] = Camera.main.WorldToViewportPoint(transform.GetChild(i).Find("pageCent").position);
			
			// Distance is measured in viewport space from the centre (0.5, 0.5), with z copied so
			// that depth is ignored.
			cameraDistance = Vector3.Distance(pagePositions[i], new Vector3(0.5f, 0.5f, pagePositions[i].z));
			
			bool other = false;
			if(closestPage)
			{
				if(closestIndex == i)
				{
					// The current page is skipped when it lies on the side the row is moving
					// toward, so a fast swipe settles on a neighbour. For example, a page at x
					// -0.3 with dampSpeed -6 is skipped.
					other = closestPage.transform.position.x < 0 == dampSpeed < 0;
						
					if(dampSpeed > -3)
					{
						if(transform.GetChild(i).gameObject == topPage)
						{	
							if(closestPage.transform.position.x > 0)
							{
								other = false;
							}
						}
							
					}
					if(dampSpeed < 3)
					{
						if(transform.GetChild(i).gameObject == bottomPage)
						{	
						
							if(closestPage.transform.position.x < 0)
							{
								other = false;
							}
						
						}
					}
					
					// Below a speed of 4 the current page can always be picked again.
					if(Mathf.Abs(dampSpeed) < 4)
					{
						other = false;
					}
					
					
				}	
			}
			else
			{
				other = false;
			}
			if(cameraDistance < smallestCD && !other)
			{
				smallestCD = cameraDistance;
				index = i;
			}
		}
	}
	
	// The previous page's animation stops before the new page is chosen and started.
	animPlay(closestIndex, false);
	
	closestPage = transform.GetChild(index).Find("pageCent").gameObject;
	closestIndex = index;
	if(dotObj)
		dotObj.currentPage = closestIndex;	
	
	animPlay(closestIndex, true);
}

public void animPlay(int a, bool isPlaying)
{
	if(animators[a])
	animators[a].SetBool("Playing", isPlaying);
}
}

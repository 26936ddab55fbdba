/*
 * Shows the back control only past the first slide, and steps the Tutorial slides back one on a
 * tap.
 */
using UnityEngine;

public class TutorialBack : MonoBehaviour
{
public GameObject slideObj;
public void Start () {

}

public void Update () {
	
	// Reads currentSlide every frame, so the control hides as soon as slide 0 is reached.
	if(slideObj.GetComponent<Tutorial>().currentSlide > 0)
	{
		GetComponent<Renderer>().enabled = true;
	}
	else
	{
		GetComponent<Renderer>().enabled = false;
	}
}

public void OnTouchDown()
{
	slideObj.GetComponent<Tutorial>().PrevSlide();
}
}

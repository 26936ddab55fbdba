using UnityEngine;

public class Tutorial : MonoBehaviour
{
public Texture[] slides = new Texture[14];
public int currentSlide;
public void Start () {

}

public void Update () {

}

/// <summary>
/// Advancing stops on the last slide; leaving the tutorial happens on touch release so the last
/// slide is seen first.
/// </summary>
public void OnTouchDown()
{
	if(currentSlide+1 < slides.Length)
	{
		currentSlide++;
		GetComponent<Renderer>().material.mainTexture = slides[currentSlide];
	}
}

public void OnTouchUp()
{
	// Loads build index 1 once the current slide is the last one.
	if(currentSlide+1 >= slides.Length)
	{
		Application.LoadLevel(1);
	}
}

public void PrevSlide()
{
	if(currentSlide>0)
	{
		currentSlide--;
		GetComponent<Renderer>().material.mainTexture = slides[currentSlide];
	}
}

public void OnGui()
{
	
}
}

using UnityEngine;

public class Tutorial : MonoBehaviour
{
public Texture[] slides = new Texture[14];
public int currentSlide;
bool leaving;
public void Start () {

}

public void Update () {

}

/// <summary>
/// Advancing stops on the last slide; leaving the tutorial happens on the release of a touch that
/// began on the last slide, so the last slide is seen first.
/// </summary>
public void OnTouchDown()
{
	leaving = currentSlide+1 >= slides.Length;
	if(currentSlide+1 < slides.Length)
	{
		currentSlide++;
		GetComponent<Renderer>().material.mainTexture = slides[currentSlide];
	}
}

public void OnTouchUp()
{
	// Loads build index 1 when the touch began on the last slide.
	if(leaving)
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

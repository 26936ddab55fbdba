/*
 * Loads a scene according to which button this is: 0 loads the previous build index, 1 reloads the
 * current scene, and 2 loads the menu by name.
 */
using UnityEngine;

public class TutNav : MonoBehaviour
{
public int buttonIndex;
public string prevTutorial;
public void Start () {

}

public void Update () {

}

public void OnTouchDown(){
	if(buttonIndex ==  0)
	{
		// On build index 0 this asks for index -1.
		Application.LoadLevel(Application.loadedLevel-1);
	}
	if(buttonIndex ==  1)
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	if(buttonIndex == 2)
	{
		Application.LoadLevel("MainMenu3");
	}
}
}

using UnityEngine;

/// <summary>
/// Opens the in-game menu screen: the view and the touches switch to the menu layer.
/// </summary>
[System.Serializable]
public class NewInGameMenu : MonoBehaviour
{
	public guiFader fader;

	public void showMenuScreen () {
		if (!fader.menuActive) fader.transitionToMenu();
	}
}

/*
 * Forwards a press to the object named Manager: showAchievements when showAch is set, otherwise
 * showLeaderboards, and nothing if Manager is absent.
 */
using UnityEngine;

[System.Serializable]
public class GameCenterButton1 : MonoBehaviour {

	public bool showAch = false;
	
	public void showGooglePlay () {
		if (!showAch && GameObject.Find("Manager")) GameObject.Find("Manager").SendMessage("showLeaderboards");
		if (showAch && GameObject.Find("Manager")) GameObject.Find("Manager").SendMessage("showAchievements");
	}
}

/*
 * Manager that persists across scene loads. On Start it notes in PlayerPrefs whether the game has
 * been played, loads the menu scene unless isFaux is set, and after 2.2 seconds sends "sendResult"
 * to components on this object. Most other methods forward requests by message name the same way,
 * and receiveResult stores any string sent back.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public partial class GameManager : MonoBehaviour
{
	public bool fadeFromWhite;
	public bool gameStarted;
	public bool loadMatchArm;
	public bool newGame;
	public int pointsLevel;
	public bool usePoints;
	public int pointGoal;
	public bool firstTime;
	public bool isFaux;
	public bool forcePhone;
	public string firstSwirl;
	public List<string> Swirls;
	[NonSerialized]
	public static int timeLevel;

	public GameManager()
	{
		Swirls = new List<string>();
	}
	
	public virtual void Start()
	{
		// Passing the component still keeps its whole GameObject alive across loads.
		DontDestroyOnLoad(this);
		QualitySettings.SetQualityLevel(3, true);
		if(!PlayerPrefs.HasKey("playedBefore"))
		{
			// firstTime is true only on the run that creates the key.
			PlayerPrefs.SetInt("playedBefore", 1);
			firstTime = true;
		}
		if(!isFaux)
			Application.LoadLevel("MainMenu3");
		Invoke("TriggerSwirl", 2.2f);
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void receiveResult( string theResult )
	{
		firstSwirl = theResult;
		// firstSwirl keeps the latest result while Swirls accumulates every result, duplicates
		// included.
		Swirls.Add(theResult);
	}
	
	public virtual void disableNewGameDelay()
	{
		// newGame stays true for 7 more seconds after this call.
		Invoke("disableNewGame", 7);
	}
	
	public virtual void disableNewGame()
	{
		newGame = false;
	}
	
	public virtual void showLeaderboardUI()
	{
		// Without DontRequireReceiver, Unity logs an error if no component here handles the
		// message.
		SendMessage("showLeaderboards");
	}
	
	public virtual void shareSocialWithImage( string cap, string mess, Texture2D img )
	{
		object[] SendValues = new object[4];
		SendValues[0] = cap;
		SendValues[1] = mess;
		SendValues[2] = img;
		SendValues[3] = String.Empty;
		
		SendMessage("socialShareImage", SendValues);
	}
	
	public virtual void shareSocial( string cap, string mess, Texture2D img )
	{
		object[] SendValues = new object[4];
		SendValues[0] = cap;
		SendValues[1] = mess;
		SendValues[2] = String.Empty;
		
		SendMessage("socialShare", SendValues);
	}
	
	public virtual void TriggerSwirl()
	{
		// DontRequireReceiver keeps this silent when nothing handles it.
		SendMessage("sendResult", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void setTimeLevel( int lev )
	{
		SendMessage("setLevel", lev);
	}

	public virtual void Main()
	{
	}
}

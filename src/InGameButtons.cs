/*
 * BackInGame slides a panel out by clearing its animator's In flag. InGameButtons fills and
 * toggles the in-game panel's content, then sets Movable's In flag to slide it in. Its Start finds
 * MasterScript and SinglePlayerGC on the master object, plus TurnBasedMaster on the Manager object
 * if one exists. Escape goes to the main menu through MScript.fadeToMenu.
 */
using System;
using UnityEngine;

[Serializable]
public partial class BackInGame : MonoBehaviour
{
	public Animator moveAnimator;

	public BackInGame()
	{
	}
	
	public virtual void goBack()
	{
		moveAnimator.SetBool("In", false);
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public partial class InGameButtons : MonoBehaviour
{
	public GameObject Master;
	public MasterScript MScript;
	public SinglePlayerGC SScript;
	public GameObject ManagerObj;
	public TurnBasedMaster TBScript;
	public Sprite helpSprite;
	public Sprite rulesSprite;
	public TextMesh textObj;
	public TextMesh highScoreObj;
	public TextAsset helpText;
	public TextAsset rulesText;
	public Animator Movable;
	public TipPage tipPage;
	public GameObject gameSettingsPage;	
	public GameObject pointValImage;

	public InGameButtons()
	{
	}
	
	public virtual void Start()
	{
		Master = GameObject.Find("MasterScript");
		MScript = (MasterScript) Master.GetComponent(typeof(MasterScript));
		SScript = (SinglePlayerGC) Master.GetComponent(typeof(SinglePlayerGC));
		// The Manager object is optional; without it TBScript stays unset.
		if( GameObject.Find("Manager") )
		{
			ManagerObj = GameObject.Find("Manager");
			TBScript = (TurnBasedMaster) ManagerObj.GetComponent(typeof(TurnBasedMaster));
		}
	}
	
	public virtual void Update()
	{
		//handle escape key
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			MainMenu();
		}
	}
	
	public virtual void MainMenu()
	{
		MScript.fadeToMenu();
	}
	
	public virtual void showHelp()
	{
		// Each show method sets the same optional parts to a fixed on/off pattern, so any order of
		// calls leaves a consistent panel; highScoreObj is always hidden.
		textObj.gameObject.SetActive(true);
		if( highScoreObj )
			highScoreObj.gameObject.SetActive(false);
		if( gameSettingsPage )
			gameSettingsPage.gameObject.SetActive(false);
		if( pointValImage ) pointValImage.gameObject.SetActive(false);
		textObj.text = helpText.text;
		Movable.SetBool("In", true);
	}
	
	public virtual void showSettings()
	{
		textObj.gameObject.SetActive(false);
		if( highScoreObj )
			highScoreObj.gameObject.SetActive(false);
		if( gameSettingsPage )
			gameSettingsPage.gameObject.SetActive(true);
		if( pointValImage ) pointValImage.gameObject.SetActive(false);
		Movable.SetBool("In", true);
	}
	
	public virtual void showRules()
	{
		textObj.gameObject.SetActive(true);
		if( highScoreObj )
			highScoreObj.gameObject.SetActive(false);
		if( gameSettingsPage )
			gameSettingsPage.gameObject.SetActive(false);
		// pointValImage is shown only with the rules.
		if( pointValImage ) pointValImage.gameObject.SetActive(true);
		textObj.text = rulesText.text;
		Movable.SetBool("In", true);
	}
	
	public virtual void showHighScores()
	{
		// Nothing happens without a Manager object; with one, the message must have a receiver
		// there or Unity logs an error.
		if( GameObject.Find("Manager") )
			GameObject.Find("Manager").SendMessage("showLeaderboards");
	}
	
	public virtual void bugReport()
	{
		Application.OpenURL("mailto:support@gamestudio.example?subject=&body=");
	}
	
	public virtual void viewOtherGames()
	{
		if( TBScript )
		{
		}
	}

	public virtual void Main()
	{
	}
}

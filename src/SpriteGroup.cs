/*
 * Lets other objects lock or unlock menu buttons by setting lockButtons on the MainMenu found on
 * MenuManager; both methods need Start to have run first.
 */
using UnityEngine;

[System.Serializable]
public class SpriteGroup : MonoBehaviour
{

	private GameObject MenuMan;
	private MainMenu MScript;

	public virtual void  Start (){
	
		MenuMan = GameObject.Find("MenuManager");
		MScript = MenuMan.GetComponent(typeof(MainMenu)) as MainMenu;

	}
	
	public virtual void  Update (){


	}
	
	public virtual void  unlockButtons (){
	
		MScript.lockButtons = false;
	
	}
	
	public virtual void  lockButtons (){
	
		MScript.lockButtons = true;
	
	}
	
	public virtual void  Main (){}
}

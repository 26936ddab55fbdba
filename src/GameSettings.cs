/*
 * Menu button handlers that pick a game mode, turn it into a scene index, and store level or
 * time-level settings on the shared GameManager. Start finds the GameManager, MainMenu and
 * MasterScript objects by name, and each handler then uses them, so handlers depend on Start
 * having run. The Essentials reference is never looked up here and must already be assigned.
 * enterGame copies the chosen level into the manager and then chooses where to go: a local scene
 * through MainMenu, an online fade through MasterScript, or both when both objects exist.
 */
using UnityEngine;

[System.Serializable]
public class GameSettings : MonoBehaviour
{
    public GameManager Manager;
    public GameObject MenuMan;
    public MainMenu MScript;
    public GameObject Master;
    public MasterScript MScript2;
    public Essentials EScript;
    public bool pointsMode;
    public int pointsGoal;
    public int theLevel;
    public GameObject Back;
    
    public virtual void  Start (){
        // A real "Manager" takes priority, and "FauxManager" is used only when it is missing; if
        // neither exists, Manager stays null and enterGame does nothing.
        if(GameObject.Find("Manager"))
            Manager = GameObject.Find("Manager").GetComponent(typeof(GameManager)) as GameManager;
        else if(GameObject.Find("FauxManager"))
            Manager = GameObject.Find("FauxManager").GetComponent(typeof(GameManager)) as GameManager;
        MenuMan = GameObject.Find("MenuManager");
        if(MenuMan)
            MScript = MenuMan.GetComponent(typeof(MainMenu)) as MainMenu;
        Master = GameObject.Find("MasterScript");
        if(Master)
            MScript2 = Master.GetComponent(typeof(MasterScript)) as MasterScript;
    }
    
    public virtual void  Update (){
        if(Input.GetKeyDown(KeyCode.Escape))
            goBack();
    }
    
    public virtual void  spBeginner (){
        MScript.loadGame(6);
    }
    
    public virtual void  spClassic (){
        MScript.loadGame(2);
    }
    
    public virtual void  spTimeChallenge (){
        MScript.loadGame(7);
    }
    
    public virtual void  tlBasic (){
        // The dictionary index, the static timeLevel and the instance setTimeLevel all get the
        // same value, 0, 1 or 2, and all three time-level handlers load scene 7.
        Manager.SendMessage("useDict", 0, SendMessageOptions.DontRequireReceiver);
        MScript.loadGame(7);
        GameManager.timeLevel = 0;
        Manager.setTimeLevel(0);
    }
    
    public virtual void  tlNormal (){
        Manager.SendMessage("useDict", 1, SendMessageOptions.DontRequireReceiver);
        MScript.loadGame(7);
        GameManager.timeLevel = 1;
        Manager.setTimeLevel(1);
    }
    
    public virtual void  tlUnabridged (){
        Manager.SendMessage("useDict", 2, SendMessageOptions.DontRequireReceiver);
        MScript.loadGame(7);
        GameManager.timeLevel = 2;
        Manager.setTimeLevel(2);
    }
    
    /// <summary>
    /// Level one turns points mode off with a goal of 0, while levels two and three set goals of
    /// 350 and 600.
    /// </summary>
    public virtual void  goLevelOne (){
        pointsMode = false;
        pointsGoal = 0;
        theLevel = 0;
        enterGame();
    }
    
    public virtual void  goLevelTwo (){
        pointsMode = true;
        pointsGoal = 350;
        theLevel = 1;
        enterGame();
    }
    
    public virtual void  goLevelThree (){
        pointsMode = true;
        pointsGoal = 600;
        theLevel = 2;
        enterGame();
    }
    
    public virtual void  goFaceToFaceTutorial (){
        MScript.loadGame(5);
    }
    
    public virtual void  goTimelapseTutorial (){
        MScript.loadGame(8);
    }
    
    public virtual void  enterGame (){
        if(Manager){
            Manager.pointsLevel = theLevel;
            Manager.usePoints = pointsMode;
            Manager.pointGoal = pointsGoal;
	        if(MScript){
	            // Mode 0 goes straight to scene 1, and mode 1 marks a new game with its start
	            // delay disabled before loading scene 3; any other mode loads nothing through
	            // MainMenu.
	            if(EScript.modeOfPlay == 0)
	                MScript.loadGame(1);
	            if(EScript.modeOfPlay == 1){
	                Manager.newGame = true;
	                Manager.disableNewGameDelay();
	                MScript.loadGame(3);
	            }
	        }
            // This check is separate from the MScript check, so when both scripts exist the
            // manager is set up again and the online fade also starts.
            if(MScript2){
                Manager.newGame = true;
                Manager.disableNewGameDelay();
                MScript2.fadeToOnline();
            }
        }
    }
    
    public virtual void  goBack (){
         // Both Escape in Update and the back button end up here and close the current Essentials
         // page.
         EScript.hidePage();
    }
}

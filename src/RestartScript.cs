/*
 * Holds the button actions for after a game: reload the current level, start a new online game or
 * return to the menu, all through MasterScript. TBScript is set only when an object named Manager
 * exists, and Newgame does nothing without it.
 */
using System;

[Serializable]
public class RestartScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Master;

    public MasterScript MScript;

    public UnityEngine.GameObject ManagerObj;

    public TurnBasedMaster TBScript;

    public virtual void Start()
    {
        this.Master = UnityEngine.GameObject.Find("MasterScript");
        this.MScript = (MasterScript) this.Master.GetComponent(typeof(MasterScript));
        if (UnityEngine.GameObject.Find("Manager"))
        {
            this.ManagerObj = UnityEngine.GameObject.Find("Manager");
            this.TBScript = (TurnBasedMaster) this.ManagerObj.GetComponent(typeof(TurnBasedMaster));
        }
    }

    public virtual void Restart()
    {
        // Reloads whichever level is loaded now, through MasterScript's fade.
        this.MScript.fadeToLevel(UnityEngine.Application.loadedLevel);
    }

    public virtual void myGames()
    {
        if (this.TBScript)
        {
        }
    }

    public virtual void Newgame()
    {
        if (this.TBScript)
        {
            this.MScript.Manager.newGame = true;
            this.MScript.Manager.disableNewGameDelay();
            this.MScript.fadeToOnline();
        }
    }

    public virtual void toMainMenu()
    {
        this.MScript.fadeToMenu();
    }
}

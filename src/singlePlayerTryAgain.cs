/*
 * Starts a single-player retry: restartGame clears MasterScript.userWon and then calls winGame on
 * the PlayerScript of Players[0].
 */
using System;

[Serializable]
public class singlePlayerTryAgain : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Master;

    public MasterScript MScript;

    public virtual void Start()
    {
        this.Master = UnityEngine.GameObject.Find("MasterScript");
        this.MScript = (MasterScript) this.Master.GetComponent(typeof(MasterScript));
    }

    public virtual void Update()
    {
    }

    public virtual void restartGame()
    {
        this.MScript.userWon = false;
        ((PlayerScript) this.MScript.Players[0].GetComponent(typeof(PlayerScript))).winGame();
    }
}

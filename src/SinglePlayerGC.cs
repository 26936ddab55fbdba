/*
 * Holds a MasterScript reference and offers showHighScores, which asks the object named Manager to
 * run showLeaderboards when such an object exists. postScore and onScoreFinish have empty bodies.
 */
using System;

[Serializable]
public class SinglePlayerGC : UnityEngine.MonoBehaviour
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

    public virtual void postScore()
    {
    }

    public virtual void onScoreFinish(string theString)
    {
    }

    public virtual void showHighScores()
    {
        if (UnityEngine.GameObject.Find("Manager"))
            UnityEngine.GameObject.Find("Manager").SendMessage("showLeaderboards");
    }
}

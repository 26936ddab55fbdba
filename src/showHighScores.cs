/*
 * Touching this object opens the high scores through the SinglePlayerGC, which must sit on the
 * same object as MasterScript.
 */
using System;

[Serializable]
public class showHighScores : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Master;

    public MasterScript MScript;

    public SinglePlayerGC SScript;

    public virtual void Start()
    {
        this.Master = UnityEngine.GameObject.Find("MasterScript");
        this.MScript = (MasterScript) this.Master.GetComponent(typeof(MasterScript));
        this.SScript = (SinglePlayerGC) this.Master.GetComponent(typeof(SinglePlayerGC));
    }

    public virtual void OnTouchDown()
    {
        this.SScript.showHighScores();
    }
}

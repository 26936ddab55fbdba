/*
 * Animates three nested rings and drives the letter spin on the central ball. Whenever no
 * Animation clip is playing, Update eases each ring's angle toward its target and turns the whole
 * set 180 degrees on player 0's turn. ringSpin and ringSpinSet both restart the three angles from
 * 0 toward 360 and play the spin sound. ringSpin picks a random letter and ringSpinSet a given
 * one, and both record the result in MasterScript.lastSpin.
 */
using System;

[Serializable]
public class Rings : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Master;

    public MasterScript MScript;

    public UnityEngine.GameObject ring2;

    public UnityEngine.GameObject ring3;

    public float ring1Rot;

    public float ring2Rot;

    public float ring3Rot;

    public float ring1RotTarg;

    public float ring2RotTarg;

    public float ring3RotTarg;

    public virtual void Start()
    {
        this.Master = UnityEngine.GameObject.Find("MasterScript");
        this.MScript = (MasterScript) this.Master.GetComponent(typeof(MasterScript));
    }

    public virtual void Update()
    {
        // Manual rotation is skipped while an animation plays, so the clip controls the
        // transforms.
        if (!this.GetComponent<UnityEngine.Animation>().isPlaying)
        {
            // Each frame closes about deltaTime×6 of the remaining gap, roughly 10% per frame at
            // 60 fps, so a spin slows as it nears 360.
            this.ring1Rot = UnityEngine.Mathf.Lerp(this.ring1Rot, this.ring1RotTarg, UnityEngine.Time.deltaTime * 6f);
            this.ring2Rot = UnityEngine.Mathf.Lerp(this.ring2Rot, this.ring2RotTarg, UnityEngine.Time.deltaTime * 6f);
            this.ring3Rot = UnityEngine.Mathf.Lerp(this.ring3Rot, this.ring3RotTarg, UnityEngine.Time.deltaTime * 6f);
            int flip = 0;
            // flip is 1 only when playersTurn is 0; any other value gives 0.
            if (this.MScript.playersTurn == 0)
                flip = 1;
            if (this.MScript.playersTurn == 1)
                flip = 0;
            this.transform.eulerAngles = new UnityEngine.Vector3(0f, this.ring1Rot + flip * 180, 180f);
            this.ring2.transform.localEulerAngles = new UnityEngine.Vector3(this.ring2Rot, 0f, 0f);
            this.ring3.transform.localEulerAngles = new UnityEngine.Vector3(0f, this.ring3Rot, 0f);
        }
    }

    public virtual void ringSpin()
    {
        // Starting from 0 with a target of 360 makes each call animate one full turn that ends
        // facing as before.
        this.ring1RotTarg = 360f;
        this.ring2RotTarg = 360f;
        this.ring3RotTarg = 360f;
        this.ring1Rot = 0f;
        this.ring2Rot = 0f;
        this.ring3Rot = 0f;
        this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.MScript.spinSound);
        ((BallScript) this.MScript.centralBall.GetComponent(typeof(BallScript))).randomLetter();
        this.MScript.lastSpin = ((BallScript) this.MScript.centralBall.GetComponent(typeof(BallScript))).letter;
    }

    public virtual void ringSpinSet(int Letter)
    {
        UnityEngine.Application.targetFrameRate = 40;
        this.ring1RotTarg = 360f;
        this.ring2RotTarg = 360f;
        this.ring3RotTarg = 360f;
        this.ring1Rot = 0f;
        this.ring2Rot = 0f;
        this.ring3Rot = 0f;
        this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.MScript.spinSound);
        ((BallScript) this.MScript.centralBall.GetComponent(typeof(BallScript))).SetLetter(Letter);
        this.MScript.lastSpin = ((BallScript) this.MScript.centralBall.GetComponent(typeof(BallScript))).letter;
    }
}

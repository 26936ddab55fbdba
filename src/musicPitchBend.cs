/*
 * Sets an AudioSource's pitch from an integer step, each step adding 0.084 to a base of 1. The
 * pitch is applied at once, or eased over 1.2 s when smoothPitch is on. FillSwirl's 20 s round
 * gives step 1, so pitch 1.084.
 */
using System;
using UnityEngine;

[Serializable]
public class musicPitchBend : MonoBehaviour
{
    public int targetInt;

    private float targetPitch;

    private float cPitch;

    private float deltaPitch;

    public bool smoothPitch;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        targetPitch = 1f + targetInt * 0.084f;
        // The smoothed pitch is updated even while unused, so switching smoothPitch on continues
        // from its current value.
        cPitch = Mathf.SmoothDamp(cPitch, targetPitch, ref deltaPitch, 1.2f);
        if (smoothPitch)
        {
            GetComponent<AudioSource>().pitch = cPitch;
        }
        else
        {
            GetComponent<AudioSource>().pitch = targetPitch;
        }
    }

    public virtual void playSound(AudioClip theClip)
    {
        GetComponent<AudioSource>().PlayOneShot(theClip);
    }
}

/*
 * Makes the level number pulse: Tick on even beats adds scale speed, and Update eases the factor
 * back to 1, so the object swells briefly and settles at its start size.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelNum : MonoBehaviour
{
    public LevelNum() : base()
    {
        this.scaleFactor = 1f;
    }

    public Vector3 startSize;

    public float scaleFactor;

    public float scaleSpeed;

    public virtual void Start()
    {
        startSize = transform.localScale;
    }

    public virtual void Update()
    {
        scaleFactor = Mathf.SmoothDamp(scaleFactor, 1f, ref scaleSpeed, 0.3f);
        transform.localScale = startSize * scaleFactor;
    }

    public virtual void Tick(bool isOdd)
    {
        if (!isOdd)
        {
            // Only even beats push, so the pulse comes every other tick.
            scaleSpeed += 1.2f;
        }
    }
}

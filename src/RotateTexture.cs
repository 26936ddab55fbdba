/*
 * Spins the object about its own z axis at a rate eased toward the square of rotAmount. Stop
 * zeroes the target, the current rate and the smoothing velocity, so the spin halts at once.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateTexture : MonoBehaviour
{
    public float rotAmount;
    private float smoothRot;
    private float deltaSmooth;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Squaring keeps the rate non-negative: rotAmount 0.5 or -0.5 both give 0.25 degrees per
        // second.
        smoothRot = Mathf.SmoothDamp(smoothRot, rotAmount * rotAmount, ref deltaSmooth, 1f);
        transform.RotateAround(transform.position, Vector3.forward, Time.deltaTime * smoothRot);
    }

    public virtual void Stop()
    {
        smoothRot = 0f;
        rotAmount = 0f;
        deltaSmooth = 0f;
    }
}

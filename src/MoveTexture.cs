/*
 * Scrolls a material's texture each frame by a speed eased toward textureOffset. Boost raises that
 * target by a fifth and changes the sibling RotateTexture. Stop restores the starting target and
 * halts that rotator, so the object needs a RotateTexture too.
 */
using System;
using UnityEngine;

[Serializable]
public class MoveTexture : MonoBehaviour
{
    public Vector2 textureOffset;

    private Vector2 startTextureOffset;

    private Vector2 textureSmoothed;

    private Vector2 textureDelta;

    public virtual void Start()
    {
        startTextureOffset = textureOffset;
    }

    public virtual void Update()
    {
        // A max speed of 1 caps how fast the scroll speed itself can change, so boosts ramp in
        // over time.
        textureSmoothed = Vector2.SmoothDamp(textureSmoothed, textureOffset, ref textureDelta, 1f, 1f, Time.deltaTime);
        GetComponent<Renderer>().material.mainTextureOffset = GetComponent<Renderer>().material.mainTextureOffset + textureSmoothed * Time.deltaTime;
    }

    public virtual void Boost()
    {
        // RotateTexture spins at the square of rotAmount, so lowering it from 0 to -0.23 still
        // speeds the spin.
        GetComponent<RotateTexture>().rotAmount -= 0.23f;
        textureOffset *= 1.2f;
    }

    public virtual void Stop()
    {
        textureOffset = startTextureOffset;
        GetComponent<RotateTexture>().Stop();
    }
}

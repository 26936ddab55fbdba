/*
 * Fades two tint colors on the renderer's first two materials toward the colors given by SetColor,
 * which FillSwirl calls at each level-up. Every channel has its own SmoothDamp with a 1.1 s
 * smoothing time, and the target alpha is cut to 32%.
 */
using System;
using UnityEngine;


[Serializable]
public class AuroraColorShift : MonoBehaviour
{
    public Color Color1;
    public Color Color2;

    private Color CurrentColor1;
    private Color CurrentColor2;

    /// <summary>
    /// Per color, x, y, z and w hold the SmoothDamp velocities for r, g, b and a.
    /// </summary>
    private Vector4 changeSpeed1;
    private Vector4 changeSpeed2;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // The current colors start at all zero, so the tints fade in from transparent black.
        CurrentColor1.r = Mathf.SmoothDamp(CurrentColor1.r, Color1.r, ref changeSpeed1.x, 1.1f);
        CurrentColor1.g = Mathf.SmoothDamp(CurrentColor1.g, Color1.g, ref changeSpeed1.y, 1.1f);
        CurrentColor1.b = Mathf.SmoothDamp(CurrentColor1.b, Color1.b, ref changeSpeed1.z, 1.1f);
        // The alpha target is scaled down, e.g. an alpha of 1 eases toward 0.32.
        CurrentColor1.a = Mathf.SmoothDamp(CurrentColor1.a, Color1.a * 0.32f, ref changeSpeed1.w, 1.1f);
        CurrentColor2.r = Mathf.SmoothDamp(CurrentColor2.r, Color2.r, ref changeSpeed2.x, 1.1f);
        CurrentColor2.g = Mathf.SmoothDamp(CurrentColor2.g, Color2.g, ref changeSpeed2.y, 1.1f);
        CurrentColor2.b = Mathf.SmoothDamp(CurrentColor2.b, Color2.b, ref changeSpeed2.z, 1.1f);
        CurrentColor2.a = Mathf.SmoothDamp(CurrentColor2.a, Color2.a * 0.32f, ref changeSpeed2.w, 1.1f);
        // The renderer needs at least two materials.
        GetComponent<Renderer>().materials[0].SetColor("_TintColor", CurrentColor1);
        GetComponent<Renderer>().materials[1].SetColor("_TintColor", CurrentColor2);
    }

    public virtual void SetColor(Color ColorA, Color ColorB)
    {
        Color1 = ColorA;
        Color2 = ColorB;
    }
}

/*
 * Picks a phone or tablet scale at Start from the screen width in inches. While testSize is on,
 * Update blends between the two each frame by normalizedSize.
 */
using System;
using UnityEngine;

[Serializable]
public class ResizeTablet : MonoBehaviour
{
    public bool isTablet;
    public float deviceWidth;
    public float normalizedSize;

    public Vector3 phoneScale;
    public Vector3 tabletScale;

    public bool testSize;

    public virtual void Start()
    {
        float width = Screen.width;
        float dpi = Screen.dpi;
        deviceWidth = width / dpi;
        // Maps 2 in to 0 and 6 in to 1; e.g. a 4 in wide screen gives 0.5.
        normalizedSize = Mathf.Clamp01((deviceWidth - 2f) / 4f);
        // A reported dpi of 0 counts as a tablet, as does any width over 3.6 in.
        isTablet = Screen.dpi == 0 || deviceWidth > 3.6f;
        transform.localScale = isTablet ? tabletScale : phoneScale;
    }

    public virtual void Update()
    {
        float width = Screen.width;
        float dpi = Screen.dpi;
        deviceWidth = width / dpi;
        normalizedSize = Mathf.Clamp01((deviceWidth - 2f) / 4f);
        if (testSize)
        {
            transform.localScale = Vector3.Lerp(tabletScale, phoneScale, 1f - normalizedSize);
        }
    }
}

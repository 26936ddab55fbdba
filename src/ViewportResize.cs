/*
 * Places the object at a viewport point of the main camera, plus a world offset. The point is
 * shifted by phoneOffset in proportion to how narrow the screen is. Resize runs once after 0.3 s
 * on devices, and every second in the editor.
 */
using System;
using UnityEngine;

[Serializable]
public class ViewportResize : MonoBehaviour
{
    public bool isTablet;
    public Vector3 viewPos;
    public Vector3 offPos;
    public Vector3 phoneOffset;
    public float deviceWidth;
    public float normalizedSize;

    public virtual void Awake()
    {
        float width = Screen.width;
        float dpi = Screen.dpi;
        deviceWidth = width / dpi;
        isTablet = Screen.dpi == 0 || deviceWidth > 5f;
    }

    public virtual void Start()
    {
        if (Application.isEditor)
        {
            InvokeRepeating("Resize", 1f, 1f);
        }
        else
        {
            Invoke("Resize", 0.3f);
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Resize()
    {
        float width = Screen.width;
        float dpi = Screen.dpi;
        deviceWidth = width / dpi;
        normalizedSize = Mathf.Clamp01((deviceWidth - 2f) / 4f);
        // A 2 in wide screen applies all of phoneOffset, 6 in or wider none, and 4 in half.
        transform.position = Camera.main.ViewportToWorldPoint(viewPos + phoneOffset * (1f - normalizedSize)) + offPos;
    }
}

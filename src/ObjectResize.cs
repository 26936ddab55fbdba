/*
 * Rescales an object every second by the screen's height-to-width ratio, relative to its scale at
 * Start and times constant, with z included unless scaleZ is off. For example, a 1920x1080 screen
 * gives 0.5625, so an initial x of 2 with constant 1 becomes 1.125.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectResize : MonoBehaviour
{
    public Vector3 initialScale;
    public float constant = 1f;
    public bool scaleZ = true;

    public virtual void Start()
    {
        initialScale = transform.localScale;
        InvokeRepeating("Resize", 0f, 1f);
    }

    public virtual void Update()
    {
    }

    public virtual void Resize()
    {
        Vector2 screenSize = new Vector2(Screen.width, Screen.height);
        float ratio = screenSize.y / screenSize.x;

        // localScale returns a copy, so each axis is changed on a local vector and written back.
        Vector3 scale = transform.localScale;
        scale.x = initialScale.x * ratio * constant;
        transform.localScale = scale;

        scale = transform.localScale;
        scale.y = initialScale.y * ratio * constant;
        transform.localScale = scale;

        if (scaleZ)
        {
            scale = transform.localScale;
            scale.z = initialScale.z * ratio * constant;
            transform.localScale = scale;
        }
    }
}

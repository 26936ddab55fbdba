/*
 * Moves an object vertically on screen to a set height while keeping its horizontal screen
 * position and depth. Awake classifies the device. Start first moves the object to phoneXPos on
 * phones, then calls Resize once, or every second in the editor so changes to the game view are
 * followed.
 */
using System;
using UnityEngine;

[Serializable]
public class GenericResizeScript : MonoBehaviour
{
    public bool anchorToDevice;
    public float anchorHeight;
    public float Offset;
    public bool isTablet;
    public float phoneXPos;

    public bool useViewport;

    public virtual void Awake()
    {
        float width = Screen.width;
        float dpi = Screen.dpi;
        // Width in inches above 5, or a reported dpi of 0, counts as a tablet; e.g. 1080 px at 400
        // dpi is 2.7 in, a phone.
        isTablet = Screen.dpi == 0 || width / dpi > 5f;
    }

    public virtual void Start()
    {
        if (!isTablet)
        {
            Vector3 localPos = transform.localPosition;
            localPos.x = phoneXPos;
            transform.localPosition = localPos;
        }
        if (Application.isEditor)
        {
            InvokeRepeating("Resize", 1f, 1f);
        }
        else
        {
            Resize();
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Resize()
    {
        Camera cam = Camera.main;
        Vector3 screenPos = cam.WorldToScreenPoint(transform.position);
        Vector3 worldPos;
        if (!anchorToDevice)
        {
            // Anchored height is a fraction of the screen height plus a pixel offset.
            worldPos = cam.ScreenToWorldPoint(new Vector3(screenPos.x, Screen.height * anchorHeight + Offset, screenPos.z));
        }
        else
        {
            // Device anchoring lerps from half the height plus half the width up to the full
            // height: on 1080x1920, anchorHeight 0 gives 960 + 540 = 1500 px and 1 gives 1920.
            worldPos = cam.ScreenToWorldPoint(new Vector3(screenPos.x, Mathf.Lerp(Screen.height * 0.5f + Screen.width * 0.5f, Screen.height, anchorHeight) + Offset, screenPos.z));
        }
        transform.position = worldPos;
    }
}

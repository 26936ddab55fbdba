/*
 * Drives a UI Image as a round timer. start records the start time and length, and Tick sets the
 * fill to the elapsed fraction while counting. Update eases the alpha to 0.4 and Tick sets it to
 * 0.44 or 0.46, so it flickers on beats. The first setHue colors the image at once; later ones
 * queue the color for Update.
 */
using System;
using UnityEngine;
using Image = UnityEngine.UI.Image;

[Serializable]
public class timer2 : MonoBehaviour
{
    public bool counting;
    public float Countdown;
    public float startTime;
    public Image theImage;
    public Color nextColor;
    public float alphaSpeed;
    public bool isColored;

    public virtual void Start()
    {
        theImage = GetComponent<Image>();
    }

    public virtual void Update()
    {
        Color color = theImage.color;
        color.a = Mathf.SmoothDamp(theImage.color.a, 0.4f, ref alphaSpeed, 0.3f);
        theImage.color = color;
        // The queued color is applied when the shown fill differs from the elapsed fraction by
        // more than 0.1, e.g. a fill of 0.95 left from the last round against a new fraction near
        // 0.
        if (isColored && Countdown != 0f && Mathf.Abs(theImage.fillAmount - Mathf.Clamp01((Time.time - startTime) / Countdown)) > 0.1f)
        {
            changeHue(nextColor);
        }
    }

    public virtual void Tick(bool isOdd)
    {
        if (counting)
        {
            // For example, 5 s into a 20 s round gives a fill of 0.25.
            theImage.fillAmount = Mathf.Clamp01((Time.time - startTime) / Countdown);
            Color color = theImage.color;
            color.a = isOdd ? 0.44f : 0.46f;
            theImage.color = color;
        }
    }

    public virtual void start(float timeToCount)
    {
        counting = true;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        Countdown = timeToCount;
        startTime = Time.time;
    }

    public virtual void setHue(Color clr)
    {
        if (isColored)
        {
            nextColor = clr;
            // Once colored, Tick only refreshes the fill and alpha; the new color waits for
            // Update.
            Tick(true);
        }
        else
        {
            isColored = true;
            nextColor = clr;
            changeHue(clr);
        }
    }

    public virtual void changeHue(Color clr)
    {
        // Copies red, green and blue only, keeping the current alpha.
        Color color = theImage.color;
        color.r = clr.r;
        theImage.color = color;

        color = theImage.color;
        color.g = clr.g;
        theImage.color = color;

        color = theImage.color;
        color.b = clr.b;
        theImage.color = color;

        Tick(true);
    }
}

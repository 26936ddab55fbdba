/*
 * Resizes its object once, on Start, so its rendered width matches goalWidth, with the scale
 * capped at maxSize.
 */
using System;

[Serializable]
public class RescaleWords : UnityEngine.MonoBehaviour
{
    public float goalWidth;

    public float maxSize;

    public RescaleWords()
    {
        this.maxSize = 0.058f;
    }

    public virtual void Start()
    {
        this.Rescale();
    }

    public virtual void Update()
    {
    }

    public virtual void Rescale()
    {
        // Scales uniformly by goalWidth over the current width (width 4, goalWidth 1 and scale 0.2
        // give 0.05). A zero width is skipped, and only x is checked against the cap.
        if (!(this.GetComponent<UnityEngine.Renderer>().bounds.size.x <= 0f))
            this.transform.localScale = this.transform.localScale * (this.goalWidth / this.GetComponent<UnityEngine.Renderer>().bounds.size.x);
        if (!(this.transform.localScale.x <= this.maxSize))
            this.transform.localScale = new UnityEngine.Vector3(this.maxSize, this.maxSize, this.maxSize);
    }

    public virtual void FixedUpdate()
    {
    }
}

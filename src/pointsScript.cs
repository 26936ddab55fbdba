/*
 * Shows the points in this object's TextMesh, counting toward the points value over about half a
 * second rather than jumping.
 */
using System;

[Serializable]
public class pointsScript : UnityEngine.MonoBehaviour
{
    public int points;

    private float displayPoints;

    public float floatPoints;

    private float pointsDelta;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // floatPoints exposes the unrounded eased value, while the text shows it rounded.
        this.displayPoints = UnityEngine.Mathf.SmoothDamp(this.displayPoints, this.points, ref this.pointsDelta, 0.5f);
        this.floatPoints = this.displayPoints;
        int shownPoints = UnityEngine.Mathf.RoundToInt(this.displayPoints);
        ((UnityEngine.TextMesh) GetComponent(typeof(UnityEngine.TextMesh))).text = shownPoints.ToString();
    }

    public virtual void resetPoints()
    {
        // Zeroes both values and hides the object; Update does not run while the object is
        // inactive.
        this.points = 0;
        this.displayPoints = 0f;
        this.gameObject.SetActive(false);
    }
}

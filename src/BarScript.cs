/*
 * Drives a score bar made of two caps and three sections plus a glow overlay, with fading text for
 * the points and the goal. Each Update eases the shown score and selection toward their targets
 * and turns both into percentages of the goal. It then recolors the caps, resizes the sections and
 * toggles the glow from those percentages. Other code sets amountScored directly and the pending
 * selection through setSelect, and resetScore empties the bar at once. Start must run first, since
 * it finds the MasterScript object and reads the goal and player colors from it.
 */
using System;

[Serializable]
public class BarScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Master;

    public MasterScript MScript;

    /// <summary>
    /// When true the bar fades in toward full opacity, and when false it fades out; Update reads it
    /// every frame.
    /// </summary>
    public bool Visi;

    public UnityEngine.GameObject cap1;

    public UnityEngine.GameObject section1;

    public UnityEngine.GameObject section2;

    public UnityEngine.GameObject section3;

    public UnityEngine.GameObject cap2;

    public UnityEngine.GameObject glowCap1;

    public UnityEngine.GameObject glowSection;

    public UnityEngine.GameObject glowCap2;

    public UnityEngine.Color scoreColor;

    public UnityEngine.Color selectColor;

    public UnityEngine.Color blankColor;

    public float amountScored;

    /// <summary>
    /// Target selection, overwritten from futureSelect at the end of every Update, so set it
    /// through setSelect.
    /// </summary>
    public float amountSelected;

    /// <summary>
    /// SmoothDamp velocity for currentScore; resetScore zeroes it so no leftover motion carries on.
    /// </summary>
    public float scoredSpeed;

    public float currentScore;

    public float currentSelected;

    public float selectedSpeed;

    public int goal;

    public float Alpha;

    public float AlphaSpeed;

    public UnityEngine.GameObject pointsText;

    public UnityEngine.GameObject goalText;

    /// <summary>
    /// Extra length, in percent units, added to the glow beyond the scored part before it is
    /// clamped to 100.
    /// </summary>
    public float glowOffset;

    public int futureSelect;

    /// <summary>
    /// Distance moved from cap1 toward the main camera to find the glow height in placeGlow.
    /// </summary>
    public float glowDist;

    public virtual void Start()
    {
        // GameObject.Find returns null when no object has this name, so the next line needs the
        // object to exist in the scene.
        this.Master = UnityEngine.GameObject.Find("MasterScript");
        this.MScript = (MasterScript) this.Master.GetComponent(typeof(MasterScript));
        this.cap1.GetComponent<UnityEngine.Renderer>().material.color = this.scoreColor;
        this.section1.GetComponent<UnityEngine.Renderer>().material.color = this.scoreColor;
        this.section2.GetComponent<UnityEngine.Renderer>().material.color = this.selectColor;
        this.section3.GetComponent<UnityEngine.Renderer>().material.color = this.blankColor;
        this.cap2.GetComponent<UnityEngine.Renderer>().material.color = this.blankColor;
        // goal is copied once here and divides both percentages in Update, so later changes to
        // pointGoal are not picked up.
        this.goal = this.MScript.pointGoal;
        // placeGlow runs once, 0.1 s after this call, not inside Start itself.
        this.Invoke("placeGlow", 0.1f);
    }

    public virtual void placeGlow()
    {
        // Takes the point glowDist along the line from cap1 to the main camera and uses only its
        // y, so the three glow parts keep their x and z and just move to that height.
        float y = UnityEngine.Vector3.MoveTowards(this.cap1.transform.position, UnityEngine.Camera.main.transform.position, this.glowDist).y;
        UnityEngine.Vector3 position = this.glowCap1.transform.position;
        position.y = y;
        this.glowCap1.transform.position = position;
        position = this.glowSection.transform.position;
        position.y = y;
        this.glowSection.transform.position = position;
        position = this.glowCap2.transform.position;
        position.y = y;
        this.glowCap2.transform.position = position;
    }

    public virtual void Update()
    {
        // Alpha eases toward 1 or 0 over about 0.3 s; the colors below take their alpha from it,
        // with the text at half strength.
        this.Alpha = UnityEngine.Mathf.SmoothDamp(this.Alpha, this.Visi ? 1f : 0f, ref this.AlphaSpeed, 0.3f);
        UnityEngine.Color color = this.pointsText.GetComponent<UnityEngine.Renderer>().material.color;
        color.a = this.Alpha * 0.5f;
        this.pointsText.GetComponent<UnityEngine.Renderer>().material.color = color;
        color = this.goalText.GetComponent<UnityEngine.Renderer>().material.color;
        color.a = this.Alpha * 0.5f;
        this.goalText.GetComponent<UnityEngine.Renderer>().material.color = color;
        // Grey level that pulses by ±0.07 around selectColor.r with a period of about 2.1 s
        // (2π/3), used for the selected parts of the bar.
        float selectGrey = UnityEngine.Mathf.Sin(UnityEngine.Time.timeSinceLevelLoad * 3f) * 0.07f + this.selectColor.r;
        // section1 is recolored every frame so it follows whichever player's turn it is; its alpha
        // is then replaced by Alpha.
        this.section1.GetComponent<UnityEngine.Renderer>().material.color = this.MScript.playerColors[this.MScript.playersTurn];
        color = this.section1.GetComponent<UnityEngine.Renderer>().material.color;
        color.a = this.Alpha;
        this.section1.GetComponent<UnityEngine.Renderer>().material.color = color;
        this.section2.GetComponent<UnityEngine.Renderer>().material.color = new UnityEngine.Color(selectGrey, selectGrey, selectGrey, this.Alpha);
        color = this.section3.GetComponent<UnityEngine.Renderer>().material.color;
        color.a = this.Alpha;
        this.section3.GetComponent<UnityEngine.Renderer>().material.color = color;
        // The score eases over 0.25 s and the selection faster, over 0.08 s.
        this.currentScore = UnityEngine.Mathf.SmoothDamp(this.currentScore, this.amountScored, ref this.scoredSpeed, 0.25f);
        this.currentSelected = UnityEngine.Mathf.SmoothDamp(this.currentSelected, this.amountSelected, ref this.selectedSpeed, 0.08f);
        // Example: goal 50, currentScore 20 and currentSelected 15 give 40, 30 and a filled value
        // of 70, each clamped to 0–100.
        float scoredPercent = UnityEngine.Mathf.Clamp(this.currentScore / this.goal * 100f, 0f, 100f);
        float selectedPercent = UnityEngine.Mathf.Clamp(this.currentSelected / this.goal * 100f, 0f, 100f);
        float filledPercent = UnityEngine.Mathf.Clamp(scoredPercent + selectedPercent, 0f, 100f);
        // The glow uses the player's RGB and an alpha of Alpha times scoredPercent/100, capped at
        // 0.25. With Alpha 1, a score of 10% gives 0.1 and 40% gives 0.25, so the glow stops
        // brightening after a quarter of the goal.
        UnityEngine.Color glowColor = new UnityEngine.Color(this.MScript.playerColors[this.MScript.playersTurn].r, this.MScript.playerColors[this.MScript.playersTurn].g, this.MScript.playerColors[this.MScript.playersTurn].b, this.Alpha * UnityEngine.Mathf.Clamp(scoredPercent / 100f, 0f, 0.25f));
        this.glowCap1.GetComponent<UnityEngine.Renderer>().material.SetColor("_TintColor", glowColor);
        this.glowSection.GetComponent<UnityEngine.Renderer>().material.SetColor("_TintColor", glowColor);
        this.glowCap2.GetComponent<UnityEngine.Renderer>().material.SetColor("_TintColor", glowColor);
        // The glow is hidden while nothing is scored.
        this.glowCap1.SetActive((scoredPercent > 0f));
        this.glowCap2.SetActive((scoredPercent > 0f));
        this.glowSection.SetActive((scoredPercent > 0f));
        // Trims the selection so both parts fit in 100: a score of 80 with a selection of 30
        // becomes a selection of 20, and section3 below gets zero length.
        if (!(scoredPercent + selectedPercent <= 100f))
            selectedPercent = 100f - scoredPercent;
        // cap1 is blank when both parts are empty and takes the player's color once anything is
        // scored. It shows the pulsing grey when only a selection exists.
        if (scoredPercent == 0f && selectedPercent == 0f)
            this.cap1.GetComponent<UnityEngine.Renderer>().material.color = this.blankColor;
        if (!(scoredPercent <= 0f) && selectedPercent == 0f)
            this.cap1.GetComponent<UnityEngine.Renderer>().material.color = this.MScript.playerColors[this.MScript.playersTurn];
        if (scoredPercent == 0f && !(selectedPercent <= 0f))
            this.cap1.GetComponent<UnityEngine.Renderer>().material.color = new UnityEngine.Color(selectGrey, selectGrey, selectGrey, this.Alpha);
        if (!(scoredPercent <= 0f) && !(selectedPercent <= 0f))
            this.cap1.GetComponent<UnityEngine.Renderer>().material.color = this.MScript.playerColors[this.MScript.playersTurn];
        // cap2 closes the bar: grey when the selection reaches the end, blank below 100, and the
        // player's color (set below) when the score alone is exactly 100.
        if (filledPercent == 100f && !(scoredPercent >= 100f))
            this.cap2.GetComponent<UnityEngine.Renderer>().material.color = new UnityEngine.Color(selectGrey, selectGrey, selectGrey, this.Alpha);
        if (!(filledPercent >= 100f))
            this.cap2.GetComponent<UnityEngine.Renderer>().material.color = this.blankColor;
        // Once the score fills the bar, the goal number is replaced by the win prompt.
        if (!(scoredPercent >= 100f))
            ((UnityEngine.TextMesh) this.goalText.GetComponent(typeof(UnityEngine.TextMesh))).text = this.goal.ToString();
        else
            ((UnityEngine.TextMesh) this.goalText.GetComponent(typeof(UnityEngine.TextMesh))).text = "Close Circle to Win";
        if (scoredPercent == 100f)
            this.cap2.GetComponent<UnityEngine.Renderer>().material.color = this.MScript.playerColors[this.MScript.playersTurn];
        // The colors chosen above carry their own alpha, so both caps get Alpha applied last.
        color = this.cap1.GetComponent<UnityEngine.Renderer>().material.color;
        color.a = this.Alpha;
        this.cap1.GetComponent<UnityEngine.Renderer>().material.color = color;
        color = this.cap2.GetComponent<UnityEngine.Renderer>().material.color;
        color.a = this.Alpha;
        this.cap2.GetComponent<UnityEngine.Renderer>().material.color = color;
        // The sections are laid end to end along local z in percent units: section1 is
        // scoredPercent long, section2 starts at -scoredPercent and is selectedPercent long,
        // section3 starts at -filledPercent and fills the rest up to 100.
        UnityEngine.Vector3 vector = this.section1.transform.localScale;
        vector.z = scoredPercent;
        this.section1.transform.localScale = vector;
        vector = this.glowSection.transform.localScale;
        // glowSection is stretched on x rather than z, reaching glowOffset past the scored length,
        // and glowCap2 is moved to that same end.
        vector.x = UnityEngine.Mathf.Clamp(scoredPercent + this.glowOffset, 0f, 100f);
        this.glowSection.transform.localScale = vector;
        vector = this.section2.transform.localPosition;
        vector.z = -scoredPercent;
        this.section2.transform.localPosition = vector;
        vector = this.glowCap2.transform.localPosition;
        vector.z = -UnityEngine.Mathf.Clamp(scoredPercent + this.glowOffset, 0f, 100f);
        this.glowCap2.transform.localPosition = vector;
        vector = this.section2.transform.localScale;
        vector.z = selectedPercent;
        this.section2.transform.localScale = vector;
        vector = this.section3.transform.localPosition;
        vector.z = -filledPercent;
        this.section3.transform.localPosition = vector;
        vector = this.section3.transform.localScale;
        vector.z = 100f - filledPercent;
        this.section3.transform.localScale = vector;
        // Applies the value stored by setSelect. A direct write to amountSelected between frames
        // is used for one frame and then replaced here.
        this.amountSelected = this.futureSelect;
    }

    /// <summary>
    /// Refreshes the points text on physics ticks with currentScore rounded to the nearest integer,
    /// so the text counts along as the bar animates.
    /// </summary>
    public virtual void FixedUpdate()
    {
        ((UnityEngine.TextMesh) this.pointsText.GetComponent(typeof(UnityEngine.TextMesh))).text = UnityEngine.Mathf.RoundToInt(this.currentScore).ToString();
    }

    /// <summary>
    /// Zeroes the target, the shown value and the velocity together so the bar empties at once
    /// instead of easing down.
    /// </summary>
    public virtual void resetScore()
    {
        this.amountScored = 0f;
        this.currentScore = 0f;
        this.scoredSpeed = 0f;
    }

    public virtual void resetSelection()
    {
    }

    /// <summary>
    /// Stores the selection size; the end of the next Update copies it into amountSelected.
    /// </summary>
    public virtual void setSelect(int selPoints)
    {
        this.futureSelect = selPoints;
    }
}

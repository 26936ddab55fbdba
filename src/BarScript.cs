using System;

/// <summary>
/// Draws the progress bar toward the goal: section1 is the scored part, section2 the current
/// selection, section3 the remainder, with end caps and a glow that follow the scored length.
/// </summary>
[Serializable]
public class BarScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Master;

    public MasterScript MScript;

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

    public float amountSelected;

    public float scoredSpeed;

    public float currentScore;

    public float currentSelected;

    public float selectedSpeed;

    public int goal;

    public float Alpha;

    public float AlphaSpeed;

    public UnityEngine.GameObject pointsText;

    public UnityEngine.GameObject goalText;

    public float glowOffset;

    public int futureSelect;

    public float glowDist;

    public virtual void Start()
    {
        // Needs an object named "MasterScript" in the scene; Start throws if it is missing.
        this.Master = UnityEngine.GameObject.Find("MasterScript");
        this.MScript = (MasterScript) this.Master.GetComponent(typeof(MasterScript));
        this.cap1.GetComponent<UnityEngine.Renderer>().material.color = this.scoreColor;
        this.section1.GetComponent<UnityEngine.Renderer>().material.color = this.scoreColor;
        this.section2.GetComponent<UnityEngine.Renderer>().material.color = this.selectColor;
        this.section3.GetComponent<UnityEngine.Renderer>().material.color = this.blankColor;
        this.cap2.GetComponent<UnityEngine.Renderer>().material.color = this.blankColor;
        // The goal is read once, so a later change to pointGoal does not reach the bar.
        this.goal = this.MScript.pointGoal;
        // Delayed briefly so cap1 and the camera have settled before the glow height is taken from
        // them.
        this.Invoke("placeGlow", 0.1f);
    }

    /// <summary>
    /// Lifts all three glow pieces to one height, glowDist along the line from cap1 toward the
    /// camera, so they sit in front of the bar.
    /// </summary>
    public virtual void placeGlow()
    {
        float y = UnityEngine.Vector3.MoveTowards(this.cap1.transform.position, UnityEngine.Camera.main.transform.position, this.glowDist).y;
        float num = y;
        UnityEngine.Vector3 g = this.glowCap1.transform.position;
        float y2;
        UnityEngine.Vector3 w;
        float y3;
        UnityEngine.Vector3 y4;
        float y5;
        g.y = y5 = num;
        UnityEngine.Vector3 position;
        this.glowCap1.transform.position = position = g;
        y2 = y;
        w = this.glowSection.transform.position;
        float y6;
        w.y = y6 = y2;
        UnityEngine.Vector3 position2;
        this.glowSection.transform.position = position2 = w;
        y3 = y;
        y4 = this.glowCap2.transform.position;
        float y7;
        y4.y = y7 = y3;
        UnityEngine.Vector3 position3;
        this.glowCap2.transform.position = position3 = y4;
    }

    public virtual void Update()
    {
        // Alpha fades toward 1 when Visi is set and toward 0 otherwise, over about 0.3 s.
        this.Alpha = UnityEngine.Mathf.SmoothDamp(this.Alpha, (float) ((!this.Visi) ? 0 : 1), ref this.AlphaSpeed, 0.3f);
        float num;
        float num2;
        float num3;
        float num4;
        UnityEngine.Color color;
        // The text labels fade in only to half the bar's opacity.
        float num5 = this.Alpha * 0.5f;
        UnityEngine.Color color2 = this.pointsText.GetComponent<UnityEngine.Renderer>().material.color;
        float a;
        UnityEngine.Color color3;
        float a2;
        UnityEngine.Color color4;
        float a3;
        UnityEngine.Color color5;
        float a4;
        UnityEngine.Color color6;
        float a5;
        UnityEngine.Color color7;
        float a6;
        UnityEngine.Vector3 localScale;
        float x;
        UnityEngine.Vector3 localScale2;
        float x2;
        UnityEngine.Vector3 localScale3;
        float num6;
        UnityEngine.Vector3 localPosition;
        float z;
        UnityEngine.Vector3 localPosition2;
        float z2;
        UnityEngine.Vector3 localScale4;
        float z3;
        UnityEngine.Vector3 localPosition3;
        float z5;
        color2.a = z5 = num5;
        UnityEngine.Color color8;
        this.pointsText.GetComponent<UnityEngine.Renderer>().material.color = color8 = color2;
        a = this.Alpha * 0.5f;
        color3 = this.goalText.GetComponent<UnityEngine.Renderer>().material.color;
        float a7;
        color3.a = a7 = a;
        UnityEngine.Color color9;
        this.goalText.GetComponent<UnityEngine.Renderer>().material.color = color9 = color3;
        // A grey level that pulses by ±0.07 around selectColor.r, used for every part showing the
        // selection.
        num = UnityEngine.Mathf.Sin(UnityEngine.Time.timeSinceLevelLoad * 3f) * 0.07f + this.selectColor.r;
        // The scored section takes the colour of whichever player's turn it is.
        this.section1.GetComponent<UnityEngine.Renderer>().material.color = this.MScript.playerColors[this.MScript.playersTurn];
        a2 = this.Alpha;
        color4 = this.section1.GetComponent<UnityEngine.Renderer>().material.color;
        float a8;
        color4.a = a8 = a2;
        UnityEngine.Color color10;
        this.section1.GetComponent<UnityEngine.Renderer>().material.color = color10 = color4;
        a3 = this.Alpha;
        color5 = this.section1.GetComponent<UnityEngine.Renderer>().material.color;
        float a9;
        color5.a = a9 = a3;
        UnityEngine.Color color11;
        this.section1.GetComponent<UnityEngine.Renderer>().material.color = color11 = color5;
        this.section2.GetComponent<UnityEngine.Renderer>().material.color = new UnityEngine.Color(num, num, num, this.Alpha);
        a4 = this.Alpha;
        color6 = this.section3.GetComponent<UnityEngine.Renderer>().material.color;
        float a10;
        color6.a = a10 = a4;
        UnityEngine.Color color12;
        this.section3.GetComponent<UnityEngine.Renderer>().material.color = color12 = color6;
        // The score eases slowly (0.25 s) and the selection quickly (0.08 s), so the selection
        // follows taps closely.
        this.currentScore = UnityEngine.Mathf.SmoothDamp(this.currentScore, this.amountScored, ref this.scoredSpeed, 0.25f);
        this.currentSelected = UnityEngine.Mathf.SmoothDamp(this.currentSelected, this.amountSelected, ref this.selectedSpeed, 0.08f);
        // Both amounts become percent of goal, clamped to 0–100; e.g. 30 of a goal of 120 gives
        // 25. A goal of 0 leaves these undefined.
        num2 = UnityEngine.Mathf.Clamp(this.currentScore / this.goal * 100f, 0f, 100f);
        num3 = UnityEngine.Mathf.Clamp(this.currentSelected / this.goal * 100f, 0f, 100f);
        // Scored plus selected, capped at 100 — the point where the remainder starts.
        num4 = UnityEngine.Mathf.Clamp(num2 + num3, 0f, 100f);
        // Glow opacity grows with progress but tops out at a quarter of Alpha, reached at 25% of
        // the goal.
        UnityEngine.Color color13 = new UnityEngine.Color(this.MScript.playerColors[this.MScript.playersTurn].r, this.MScript.playerColors[this.MScript.playersTurn].g, this.MScript.playerColors[this.MScript.playersTurn].b, this.Alpha * UnityEngine.Mathf.Clamp(num2 / 100f, 0f, 0.25f));
        this.glowCap1.GetComponent<UnityEngine.Renderer>().material.SetColor("_TintColor", color13);
        this.glowSection.GetComponent<UnityEngine.Renderer>().material.SetColor("_TintColor", color13);
        this.glowCap2.GetComponent<UnityEngine.Renderer>().material.SetColor("_TintColor", color13);
        // The glow is hidden while nothing is scored.
        this.glowCap1.SetActive((num2 > 0f));
        this.glowCap2.SetActive((num2 > 0f));
        this.glowSection.SetActive((num2 > 0f));
        // Trims the selection so the two sections together never pass the bar's end; e.g. 80
        // scored and 30 selected leaves 20 selected.
        if (!(num2 + num3 <= 100f))
            num3 = 100f - num2;
        // The first cap takes the colour of the leftmost filled section: blank, player colour or
        // selection grey.
        if (num2 == 0f && num3 == 0f)
            this.cap1.GetComponent<UnityEngine.Renderer>().material.color = this.blankColor;
        if (!(num2 <= 0f) && num3 == 0f)
            this.cap1.GetComponent<UnityEngine.Renderer>().material.color = this.MScript.playerColors[this.MScript.playersTurn];
        if (num2 == 0f && !(num3 <= 0f))
            this.cap1.GetComponent<UnityEngine.Renderer>().material.color = new UnityEngine.Color(num, num, num, this.Alpha);
        if (!(num2 <= 0f) && !(num3 <= 0f))
            this.cap1.GetComponent<UnityEngine.Renderer>().material.color = this.MScript.playerColors[this.MScript.playersTurn];
        // The far cap turns selection grey only when the selection itself reaches the end; it
        // stays blank until the bar is full.
        if (num4 == 100f && !(num2 >= 100f))
            this.cap2.GetComponent<UnityEngine.Renderer>().material.color = new UnityEngine.Color(num, num, num, this.Alpha);
        if (!(num4 >= 100f))
            this.cap2.GetComponent<UnityEngine.Renderer>().material.color = this.blankColor;
        // Once the score alone fills the bar, the goal label becomes the win prompt.
        if (!(num2 >= 100f))
            ((UnityEngine.TextMesh) this.goalText.GetComponent(typeof(UnityEngine.TextMesh))).text = this.goal.ToString();
        else
            ((UnityEngine.TextMesh) this.goalText.GetComponent(typeof(UnityEngine.TextMesh))).text = "Close Circle to Win";
        if (num2 == 100f)
            this.cap2.GetComponent<UnityEngine.Renderer>().material.color = this.MScript.playerColors[this.MScript.playersTurn];
        // Caps get the current Alpha after their colour is chosen, since the colours assigned
        // above carry their own alpha.
        a5 = this.Alpha;
        color6 = this.cap1.GetComponent<UnityEngine.Renderer>().material.color;
        float a11;
        color6.a = a11 = a5;
        UnityEngine.Color color14;
        this.cap1.GetComponent<UnityEngine.Renderer>().material.color = color14 = color6;
        a6 = this.Alpha;
        color7 = this.cap2.GetComponent<UnityEngine.Renderer>().material.color;
        float a12;
        color7.a = a12 = a6;
        UnityEngine.Color color15;
        this.cap2.GetComponent<UnityEngine.Renderer>().material.color = color15 = color7;
        // The sections are laid end to end along local z in percent units: section1 is num2 long,
        // section2 starts at -num2 and is num3 long, section3 starts at -num4 and fills the rest
        // up to 100.
        x = num2;
        localScale = this.section1.transform.localScale;
        float z6;
        localScale.z = z6 = x;
        UnityEngine.Vector3 localScale6;
        this.section1.transform.localScale = localScale6 = localScale;
        // glowOffset extends the glow past the scored end, still capped at 100.
        x2 = UnityEngine.Mathf.Clamp(num2 + this.glowOffset, 0f, 100f);
        localScale2 = this.glowSection.transform.localScale;
        float x3;
        localScale2.x = x3 = x2;
        UnityEngine.Vector3 localScale7;
        this.glowSection.transform.localScale = localScale7 = localScale2;
        x3 = -num2;
        localPosition = this.section2.transform.localPosition;
        float x4;
        localPosition.z = x4 = x3;
        UnityEngine.Vector3 localPosition4;
        this.section2.transform.localPosition = localPosition4 = localPosition;
        z = -UnityEngine.Mathf.Clamp(num2 + this.glowOffset, 0f, 100f);
        localPosition2 = this.glowCap2.transform.localPosition;
        float z7;
        localPosition2.z = z7 = z;
        UnityEngine.Vector3 localPosition5;
        this.glowCap2.transform.localPosition = localPosition5 = localPosition2;
        z2 = num3;
        localScale3 = this.section2.transform.localScale;
        float z8;
        localScale3.z = z8 = z2;
        UnityEngine.Vector3 localScale8;
        this.section2.transform.localScale = localScale8 = localScale3;
        num6 = -num4;
        localScale4 = this.section3.transform.localPosition;
        float y;
        localScale4.z = y = num6;
        UnityEngine.Vector3 localPosition6;
        this.section3.transform.localPosition = localPosition6 = localScale4;
        z3 = 100f - num4;
        localPosition3 = this.section3.transform.localScale;
        float z9;
        localPosition3.z = z9 = z3;
        UnityEngine.Vector3 localScale9;
        this.section3.transform.localScale = localScale9 = localPosition3;
        // A selection set through setSelect is applied one frame later, after this frame's bar has
        // been drawn.
        this.amountSelected = this.futureSelect;
    }

    /// <summary>
    /// The numeric label shows the eased score rounded, refreshed on the physics step.
    /// </summary>
    public virtual void FixedUpdate()
    {
        ((UnityEngine.TextMesh) this.pointsText.GetComponent(typeof(UnityEngine.TextMesh))).text = UnityEngine.Mathf.RoundToInt(this.currentScore).ToString();
    }

    /// <summary>
    /// Clears the eased value and its velocity too, so the bar drops to empty at once instead of
    /// sliding back.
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
    /// Only stores the value; Update copies it into amountSelected at the end of the next frame.
    /// </summary>
    public virtual void setSelect(int selPoints)
    {
        this.futureSelect = selPoints;
    }
}

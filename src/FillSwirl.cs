/*
 * Runs the round loop of a puzzle in which a ten-letter string is rotated, maybe reversed, and
 * laid out as balls in the player's slots. Start loads a word list from a Resources text asset and
 * takes a first string from a GameManager when one exists. After a short delay it calls testSwirl,
 * which calls randomizeSwirl. The first randomizeSwirl always deals a round. Each later call deals
 * the next round and raises the level after a win, and otherwise ends the game. Each dealt round
 * requests a string by SendMessage, which comes back through receiveResult into generatedSwirl,
 * and starts a coroutine that calls randomizeSwirl again when the level's time runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FillSwirl : MonoBehaviour
{
    /// <summary>
    /// One trimmed entry per line of the asset; returnRandomSwirl picks from it by the index ranges
    /// in levelList.
    /// </summary>
    private List<string> wordList;
    public GameObject Master;
    public MasterScript MScript;
    public PlayerScript PScript;
    public string swirlList;
    public string unshiftedString;
    public string initString;
    public string reversedString;
    public pointsScript pointsS;
    public bool firstRando;
    public TimerObj timer;
    public timer2 timeScript;
    public float timerSec = 20f;
    public float timerMin = 7f;
    public int level = 1;
    public Text textObj;
    public musicPitchBend pitchBend;
    public musicPitchBend chimePitchBend;
    public AudioClip chimeClip;
    /// <summary>
    /// Per level, x and y give the index range into wordList (y excluded, as Random.Range with ints
    /// excludes its upper bound) and z gives the round time in seconds.
    /// </summary>
    public Vector3[] levelList = new Vector3[35];
    public string generatedSwirl;
    public bool alwaysGenerate;

    /// <summary>
    /// Read in pairs per level, so color index k uses entries 2k and 2k+1; 44 entries cover the 22
    /// indices allowed by the clamp to 21 in randomizeSwirl.
    /// </summary>
    public Color[] colors = new Color[44];
    public Color[] timerColors = new Color[25];
    public AuroraColorShift colorShift;

    public Vector3 ambientSpeed;
    public RotateTexture starsRot;
    public MoveTexture cloudsMove;

    public bool isPaused;
    public bool firstSwirl;

    public virtual void Start()
    {
        // The Manager is optional; when present, its first string seeds generatedSwirl so the
        // first round can use it.
        if (GameObject.Find("Manager"))
        {
            GameManager manager = GameObject.Find("Manager").GetComponent<GameManager>();
            generatedSwirl = manager.firstSwirl;
            manager.TriggerSwirl();
            manager.Swirls.RemoveAt(0);
        }
        Master = GameObject.Find("MasterScript");
        MScript = (MasterScript)Master.GetComponent(typeof(MasterScript));
        PScript = (PlayerScript)GetComponent(typeof(PlayerScript));
        fillList(swirlList);
        Invoke("testSwirl", 0.08f);
    }

    public virtual void fillList(string res)
    {
        // Split on '\n' alone; the Trim in the loop strips any '\r', and a trailing newline leaves
        // an empty last entry.
        string[] lines = (Resources.Load(res) as TextAsset).text.Split(new char[] { '\n' });
        wordList = new List<string>();
        foreach (string line in lines)
        {
            wordList.Add(line.Trim());
        }
    }

    public virtual void Update()
    {
        // firstSwirl is set in testSwirl, so the timers are only switched once the first round has
        // begun.
        if (firstSwirl)
        {
            timer.counting = !isPaused;
            timeScript.counting = !isPaused;
        }
        if (isPaused)
        {
            // While paused, each frame's time is added to both countdowns, which stretches the
            // rounds by the paused time.
            timer.Countdown += Time.deltaTime;
            timeScript.Countdown += Time.deltaTime;
        }
    }

    public virtual string returnRandomSwirl()
    {
        // Levels past the table reuse its last row; e.g. level 40 with 35 rows uses row 34.
        int levelIndex = Mathf.Clamp(level, 0, levelList.Length - 1);
        int minIndex = Mathf.RoundToInt(levelList[levelIndex].x);
        int maxIndex = Mathf.RoundToInt(levelList[levelIndex].y);
        return wordList[UnityEngine.Random.Range(minIndex, maxIndex)];
    }

    public virtual void receiveResult(string theResult)
    {
        generatedSwirl = shift(theResult);
    }

    public virtual string returnShifted()
    {
        string swirl = returnRandomSwirl();
        unshiftedString = swirl;
        // cut runs from 0 to 8 and Substring keeps exactly the first ten characters, so the string
        // must be at least ten long; e.g. "ABCDEFGHIJ" with cut 3 gives "DEFGHIJ" + "ABC" =
        // "DEFGHIJABC".
        int cut = UnityEngine.Random.Range(0, 9);
        string head = swirl.Substring(0, cut);
        string tail = swirl.Substring(cut, 10 - cut);
        swirl = tail + head;
        // Half the time the rotated string is read backwards, e.g. "DEFGHIJABC" becomes
        // "CBAJIHGFED"; initString and reversedString keep both forms.
        if (UnityEngine.Random.value > 0.5f)
        {
            string reversed = string.Empty;
            for (int i = 0; i < 10; i++)
            {
                reversed += swirl[9 - i];
            }
            initString = swirl;
            reversedString = reversed;
            swirl = reversed;
        }
        return swirl;
    }

    public virtual string shift(string theString)
    {
        // Applies the same rotation and optional reversal as returnShifted to a string that
        // arrives through receiveResult.
        unshiftedString = theString;
        int cut = UnityEngine.Random.Range(0, 9);
        string head = theString.Substring(0, cut);
        string tail = theString.Substring(cut, 10 - cut);
        theString = tail + head;
        if (UnityEngine.Random.value > 0.5f)
        {
            string reversed = string.Empty;
            for (int i = 0; i < 10; i++)
            {
                reversed += theString[9 - i];
            }
            initString = theString;
            reversedString = reversed;
            theString = reversed;
        }
        return theString;
    }

    public virtual void randomizeSwirl()
    {
        string swirl = returnShifted();
        int[] ballIndices = new int[10];
        // A waiting generated string replaces the word-list one when Range(0, 50) exceeds the
        // level or alwaysGenerate is set; at level 10 that is 39 of the 50 values. Clearing it
        // means each received string is used at most once.
        if (!string.IsNullOrEmpty(generatedSwirl) && (UnityEngine.Random.Range(0, 50) > level || alwaysGenerate))
        {
            swirl = generatedSwirl;
            generatedSwirl = string.Empty;
        }
        if (PScript.testForWin())
        {
            level++;
            // Right after the first win, level is 2, so index 0 is used; the clamp keeps the index
            // inside both color arrays.
            int colorIndex = Mathf.Clamp(level - 2, 0, 21);
            colorShift.SetColor(colors[colorIndex * 2], colors[colorIndex * 2 + 1]);
            timeScript.setHue(timerColors[colorIndex]);
        }
        // With firstRando still false, the first call always deals a round; later calls deal only
        // after a win.
        if (PScript.testForWin() || !firstRando)
        {
            // Each character becomes the index of the last letterStrings entry whose first
            // character matches it, or 0 if none matches; ballIndices holds ten, one per slot.
            for (int i = 0; i < swirl.Length; i++)
            {
                int letterIndex = 0;
                foreach (string letter in MScript.letterStrings)
                {
                    if (swirl[i] == letter[0])
                    {
                        ballIndices[i] = letterIndex;
                    }
                    letterIndex++;
                }
            }
            int slotIndex = 0;
            foreach (int ball in ballIndices)
            {
                ((SlotScript)PScript.slots[slotIndex].GetComponent(typeof(SlotScript))).SetBall(ball);
                slotIndex++;
            }
            pointsS.points += ((pointsScript)MScript.pointsDisplay.GetComponent(typeof(pointsScript))).points;
            PScript.unHighlight();
            // Asks for the next generated string after 0.3 s, so it is waiting in generatedSwirl
            // by a later round.
            Invoke("DelayedSend", 0.3f);
            // Stops the pending round's coroutine so that only the one below triggers the next round.
            StopAllCoroutines();
            float levelTime = levelList[Mathf.Clamp(level, 0, levelList.Length - 1)].z;
            StartCoroutine(retriggerRandomize(levelTime));
            timer.start(levelTime);
            timeScript.start(levelTime);
            // The pitch step falls as round time grows: 20 s gives -10 + 11 = 1, and 10 s gives 6.
            int pitch = Mathf.RoundToInt(levelTime * -0.5f + 11f);
            pitchBend.targetInt = pitch;
            chimePitchBend.targetInt = pitch;
            // The chime and the sky speed-ups happen only for rounds after the first.
            if (firstRando)
            {
                chimePitchBend.playSound(chimeClip);
                starsRot.rotAmount += 0.25f;
                cloudsMove.Boost();
            }
        }
        else
        {
            // A lost round clears the selection, marks the game as not won, ends it and stops the
            // sky motion.
            PScript.selecting = false;
            PScript.resetSlotsSel();
            PScript.updateSlots();
            PScript.unHighlight();
            MScript.userWon = false;
            PScript.winGame();
            starsRot.rotAmount = 0f;
            cloudsMove.Stop();
        }
        firstRando = true;
        textObj.text = level.ToString();
    }

    public virtual void testSwirl()
    {
        firstSwirl = true;
        ((Animator)MScript.fadeFromBlack.GetComponent(typeof(Animator))).SetBool("ForceBlack", false);
        randomizeSwirl();
    }

    public virtual void DelayedSend()
    {
        // DontRequireReceiver keeps a missing sendResult handler from raising an error.
        SendMessage("sendResult", SendMessageOptions.DontRequireReceiver);
    }

    public virtual IEnumerator retriggerRandomize(float time)
    {
        // Only unpaused frames count down, so a pause delays the next round by its length.
        while (time > 0f)
        {
            if (!isPaused)
            {
                time -= Time.deltaTime;
            }
            yield return null;
        }
        randomizeSwirl();
    }
}

using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;

/// <summary>
/// Local high-score list saved with Easy Save 2. Each entry is "score_word_word_…" in one string.
/// </summary>
[Serializable]
public class MyHighScores : UnityEngine.MonoBehaviour
{
    public List<string> gameList;

    public UnityEngine.GameObject highScoreText;

    public string tempText;

    public int lineBreakCount;

    public MyHighScores()
    {
        this.gameList = new List<string>();
    }

    public virtual void Update()
    {
    }

    public virtual void Start()
    {
        // On a first run there is no file, and the list stays empty with nothing shown.
        if (ES2.Exists("game.txt?tag=matchList"))
        {
            this.gameList = ES2.LoadList<string>("game.txt?tag=matchList");
            this.displayScores();
        }
    }

    /// <summary>
    /// Reloads the saved list first so the new entry is added to what is on disk, not to a stale
    /// copy.
    /// </summary>
    public virtual void writeNewHighScore(int myScore, string[,] allWords)
    {
        if (ES2.Exists("game.txt?tag=matchList"))
            this.gameList = ES2.LoadList<string>("game.txt?tag=matchList");
        string text = null;
        text = myScore.ToString();
        // Walks a 10 by 20 grid of words and skips empty cells; e.g. 42 with "cat","dog" gives
        // "42_cat_dog".
        int num = 0;
        while (num < 10)
        {
            int num2 = 0;
            while (num2 < 20)
            {
                if (!string.IsNullOrEmpty(allWords[num, num2]))
                    text = RuntimeServices.op_Addition(text, RuntimeServices.op_Addition("_", allWords[num, num2]));
                num2++;
            }
            num++;
        }
        this.gameList.Add(text);
        // Sorted ascending by score; displayScores reverses it to show the highest first.
        this.gameList.Sort(new Comparison<string>(this.compareByScore));
        SaveListTry.SaveStringList(this.gameList, "game.txt?tag=matchList");
    }

    /// <summary>
    /// Orders entries by the integer before the first '_'. int.Parse throws if an entry does not
    /// start with a number.
    /// </summary>
    public virtual int compareByScore(string string1, string string2)
    {
        int num = int.Parse(string1.Split(new char[]
        {
            "_"[0]
        })[0]);
        int num2 = int.Parse(string2.Split(new char[]
        {
            "_"[0]
        })[0]);
        int result = 0;
        if (num > num2)
            result = 1;
        if (num == num2)
            result = 0;
        if (num < num2)
            result = -1;
        return result;
    }

    public virtual void displayScores()
    {
        this.tempText = string.Empty;
        this.tempText = RuntimeServices.op_Addition(this.tempText, "<size=100>My High Scores</size>\n");
        List<string> list = new List<string>();
        // This is the same list as gameList, not a copy, so Reverse also reverses the stored list
        // in place.
        list = this.gameList;
        list.Reverse();
        list.ForEach(new Action<string>(this.parseScore));
        ((UnityEngine.TextMesh) this.highScoreText.GetComponent(typeof(UnityEngine.TextMesh))).text = this.tempText;
    }

    /// <summary>
    /// Adds one game (score, then words in capitals) to tempText.
    /// </summary>
    public virtual void parseScore(string gameWin)
    {
        string[] array = gameWin.Split(new char[]
        {
            "_"[0]
        });
        // Skips games once the text already has 18 or more lines, so the list stops around the
        // screen height.
        if (((Array) this.tempText.Split(new char[]
        {
            "\n"[0]
        })).Length < 18)
        {
            this.tempText = RuntimeServices.op_Addition(this.tempText, RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size=90>", array[0]), "</size> \n "));
            this.lineBreakCount = 0;
            this.tempText = RuntimeServices.op_Addition(this.tempText, "<size=60>");
            int num = 1;
            while (num < array.Length)
            {
                this.tempText = RuntimeServices.op_Addition(this.tempText, RuntimeServices.op_Addition(array[num].ToUpper(), " "));
                // Counts letters, not spaces, and breaks the line after it passes 20, so a line
                // can run past 20 characters.
                this.lineBreakCount += array[num].Length;
                if (this.lineBreakCount > 20)
                {
                    this.lineBreakCount = 0;
                    this.tempText = RuntimeServices.op_Addition(this.tempText, " \n ");
                }
                num++;
            }
            this.tempText = RuntimeServices.op_Addition(this.tempText, "</size>");
            this.tempText = RuntimeServices.op_Addition(this.tempText, " <size=10> \n \n </size>");
        }
    }
}

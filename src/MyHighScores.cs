/*
 * Keeps a saved list of past games, each stored as one string of the score followed by the game's
 * words joined with underscores, and shows it in a TextMesh. Start loads the list through ES2 if
 * it exists and displays it. writeNewHighScore reloads the list, appends the new entry, sorts by
 * score and saves. displayScores reverses the sorted list and passes each entry to parseScore,
 * which appends to tempText until about 18 lines are used.
 */
using System;
using System.Collections.Generic;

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
        if (ES2.Exists("game.txt?tag=matchList"))
        {
            this.gameList = ES2.LoadList<string>("game.txt?tag=matchList");
            this.displayScores();
        }
    }

    /// <summary>
    /// allWords is read as a 10 by 20 grid, so smaller arrays throw, and empty cells are skipped.
    /// Example: score 42 with the words cat and dog gives "42_cat_dog".
    /// </summary>
    public virtual void writeNewHighScore(int myScore, string[,] allWords)
    {
        if (ES2.Exists("game.txt?tag=matchList"))
            this.gameList = ES2.LoadList<string>("game.txt?tag=matchList");
        string text = myScore.ToString();
        int i = 0;
        while (i < 10)
        {
            int j = 0;
            while (j < 20)
            {
                if (!string.IsNullOrEmpty(allWords[i, j]))
                    text = text + "_" + allWords[i, j];
                j++;
            }
            i++;
        }
        this.gameList.Add(text);
        this.gameList.Sort(new Comparison<string>(this.compareByScore));
        SaveListTry.SaveStringList(this.gameList, "game.txt?tag=matchList");
    }

    /// <summary>
    /// Orders entries ascending by the integer before the first underscore; int.Parse throws if
    /// that part is not a number.
    /// </summary>
    public virtual int compareByScore(string string1, string string2)
    {
        int score1 = int.Parse(string1.Split(new char[]
        {
            '_'
        })[0]);
        int score2 = int.Parse(string2.Split(new char[]
        {
            '_'
        })[0]);
        int result = 0;
        if (score1 > score2)
            result = 1;
        if (score1 == score2)
            result = 0;
        if (score1 < score2)
            result = -1;
        return result;
    }

    public virtual void displayScores()
    {
        this.tempText = string.Empty;
        this.tempText = this.tempText + "<size=100>My High Scores</size>\n";
        // list is the same object as gameList, so Reverse reorders the stored list itself; after
        // the ascending sort, the highest score is listed first.
        List<string> list = this.gameList;
        list.Reverse();
        list.ForEach(new Action<string>(this.parseScore));
        ((UnityEngine.TextMesh) this.highScoreText.GetComponent(typeof(UnityEngine.TextMesh))).text = this.tempText;
    }

    public virtual void parseScore(string gameWin)
    {
        string[] array = gameWin.Split(new char[]
        {
            '_'
        });
        // An entry is skipped once tempText holds 18 or more newline-separated pieces, which
        // limits how many games are shown.
        if (this.tempText.Split(new char[]
        {
            '\n'
        }).Length < 18)
        {
            this.tempText = this.tempText + "<size=90>" + array[0] + "</size> \n ";
            this.lineBreakCount = 0;
            this.tempText = this.tempText + "<size=60>";
            int i = 1;
            while (i < array.Length)
            {
                this.tempText = this.tempText + array[i].ToUpper() + " ";
                // Only letters are counted, not spaces: with three words of length 8, the count
                // reaches 24 after the third word, so a break follows it and counting restarts.
                this.lineBreakCount += array[i].Length;
                if (this.lineBreakCount > 20)
                {
                    this.lineBreakCount = 0;
                    this.tempText = this.tempText + " \n ";
                }
                i++;
            }
            this.tempText = this.tempText + "</size>";
            this.tempText = this.tempText + " <size=10> \n \n </size>";
        }
    }
}

/*
 * Answers a sendResult message with a random trimmed line of the commonWords asset, passed back as
 * a receiveResult message on the same GameObject, where FillSwirl stores it. The list is filled on
 * the first request. dictionary and level are stored through useDict and setLevel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GenerateSwirl : MonoBehaviour
{
    public TextAsset commonWords;
    public string listString;
    public string testField;
    private List<string> wordList;
    public int dictionary;
    public int level;

    public virtual void fillList(string res)
    {
        // Each line is trimmed in the loop, which drops a '\r' left by Windows line ends.
        string[] lines = commonWords.text.Split(new char[] { '\n' });
        wordList = new List<string>();
        foreach (string line in lines)
        {
            wordList.Add(line.Trim());
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Answers with a ten-letter ring from the word list, through receiveResult on this object.
    /// </summary>
    public virtual void sendResult()
    {
        if (wordList == null)
        {
            fillList(listString);
        }
        // Random.Range with ints excludes its upper bound, so picks run from index 0 to Count - 2.
        testField = wordList[UnityEngine.Random.Range(0, wordList.Count - 1)];
        SendMessage("receiveResult", testField);
    }

    public virtual void useDict(int dict)
    {
        dictionary = dict;
    }

    public virtual void setLevel(int lev)
    {
        level = lev;
    }
}

/*
 * Loads a word list and a curse list from text resources, one entry per line, into static
 * dictionaries that the static lookups query.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class wordCheck : MonoBehaviour
{
	public string defaultLanguage = "en";
	/// <summary>
	/// Null until setLanguage runs, so an earlier isWord call throws.
	/// </summary>
	static Dictionary<string, bool> wordList;
	
	public string defaultCurses = "curses";
	static Dictionary<string, bool> curseList;
	
	public void Start()
	{
		setLanguage(defaultLanguage);
		setCurses(defaultCurses);
	}
	
	public static bool isWord(string word)
	{
		// Only the input is lowercased, so a stored entry with capitals never matches.
		return wordList.ContainsKey(word.ToLower());
	}
	
	public static void setLanguage(string res)
	{
		string[] words = (Resources.Load(res) as TextAsset).text.Split('\n');
		wordList = new Dictionary<string, bool>();
		foreach(string w in words)
			wordList.Add(w.Trim(), true);
	}

	public static bool isCurse(string word)
	{
		return curseList.ContainsKey(word.ToLower());
	}

	public static void setCurses(string res)
	{
		string[] words = (Resources.Load(res) as TextAsset).text.Split('\n');
		curseList = new Dictionary<string, bool>();
		foreach(string w in words)
			curseList.Add(w.Trim(), true);
	}
}

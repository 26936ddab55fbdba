// Stand-in for the platform game services (leaderboards, achievements, score posting, share
// sheet): receives what the scripts send and keeps and prints it. No service is reached.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlatformServices : MonoBehaviour
{
	public static readonly List<string> received = new List<string>();

	static void Keep(string what)
	{
		received.Add(what);
		Console.WriteLine("[services] " + what);
	}

	public void showLeaderboards() => Keep("show leaderboards");
	public void showAchievements() => Keep("show achievements");
	public void Achieve(string achievementId) => Keep("achievement " + achievementId);
	public void postScore(int score) => Keep("score " + score);
	public void postScoreTime(int score) => Keep("timed score " + score);
	public void socialShare(object[] values) => Keep("share " + values[0] + " " + values[1]);
	public void socialShareImage(object[] values) => Keep("share with image " + values[0] + " " + values[1]);
	public void stringReceived(string words) => Keep("share words" + words);
	public void ReceiveWords(string[] data) => Keep("share " + data[0] + " points, words" + data[1]);
}

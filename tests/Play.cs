using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh run of the program on its own data folder.
static class Play
{
	public static Session Start(int scene = 0, int seed = 1, string data = null)
	{
		data = data ?? Path.Combine(Path.GetTempPath(), "word-ring-tests", Guid.NewGuid().ToString("N"));
		Session session = new Session(data, seed);
		Debug.errors.Clear();
		session.Begin(scene);
		return session;
	}

	// Through the menu into a face-to-face game at level one, two or three.
	public static Session FaceToFace(string level = "Level One", int seed = 1)
	{
		Session game = Start(0, seed);
		game.Run("wait 2", "tap Face to Face", "wait 0.5", "tap Continue", "tap Continue", "tap Continue", "wait 0.5", "tap " + level, "wait 2");
		return game;
	}

	// Through the menu into single player: "Beginner", "Classic" or "Timed Challenge".
	public static Session Single(string mode = "Classic", string data = null)
	{
		Session game = Start(0, 1, data);
		game.Run("wait 2", "tap Single Player", "wait 0.5");
		if (game.Run("show").Contains("Continue")) game.Run("tap Continue", "tap Continue", "wait 0.5");
		game.Run("tap " + mode, "wait 2");
		return game;
	}

	public static MasterScript Master => GameObject.Find("MasterScript").GetComponent<MasterScript>();

	public static PlayerScript Player(int number) => Master.Players[number].GetComponent<PlayerScript>();

	// Puts the given letters into a player's ring, slot 0 first.
	public static void SetRing(int player, string letters)
	{
		for (int i = 0; i < 10; i++)
			Player(player).slots[i].GetComponent<SlotScript>().SetBall(letters[i] - 'A');
	}

	// Deals player 0 a ring its four words (THE, CAT, SAT, ATE) light fully, swipes them, then
	// runs the commands given.
	public static string LightTheRing(this Session game, params string[] then)
	{
		SetRing(0, "THECATSATE");
		game.Run("swipe P0.s0 P0.s1 P0.s2", "swipe P0.s3 P0.s4 P0.s5", "swipe P0.s6 P0.s7 P0.s8", "swipe P0.s7 P0.s8 P0.s9");
		return game.Run(then);
	}

	public static string Run(this Session session, params string[] commands)
	{
		string output = "";
		foreach (string command in commands) output += session.Do(command);
		return output;
	}
}

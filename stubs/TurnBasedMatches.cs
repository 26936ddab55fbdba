// Stand-in for the platform's turn-based match service: each match (its data bytes, its two
// players, whose turn it is, ended or not) is kept in a file under the data folder, so two runs of
// the program, each signed in as its own local player, can play one match in turns.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public class TurnBasedMatch
{
	public string matchId { get; set; }
	public string[] players { get; set; } = new string[2];
	public int currentTurn { get; set; }
	public bool ended { get; set; }
	public byte[] data { get; set; }
}

public static class TurnBasedMatches
{
	public static string localPlayer = "player1";
	static string Folder => Path.Combine(Application.persistentDataPath, "matches");

	static void Save(TurnBasedMatch match)
	{
		Directory.CreateDirectory(Folder);
		File.WriteAllText(Path.Combine(Folder, match.matchId + ".json"), JsonSerializer.Serialize(match));
		Console.WriteLine($"[matches] {match.matchId}: turn of {match.players[match.currentTurn] ?? "an opponent"}{(match.ended ? ", ended" : "")}");
	}

	public static TurnBasedMatch Create()
	{
		TurnBasedMatch match = new TurnBasedMatch { matchId = DateTime.UtcNow.Ticks.ToString() };
		match.players[0] = localPlayer;
		Save(match);
		return match;
	}

	// The first match whose turn is the local player's; an open seat goes to the first other
	// player that asks.
	public static TurnBasedMatch LoadMyTurn()
	{
		if (!Directory.Exists(Folder)) return null;
		foreach (string file in Directory.GetFiles(Folder, "*.json").OrderBy(f => f))
		{
			TurnBasedMatch match = JsonSerializer.Deserialize<TurnBasedMatch>(File.ReadAllText(file));
			string seat = match.players[match.currentTurn];
			if (seat == localPlayer) return match;
			if (seat == null && !match.players.Contains(localPlayer))
			{
				match.players[match.currentTurn] = localPlayer;
				Save(match);
				return match;
			}
		}
		return null;
	}

	public static void SaveTurn(TurnBasedMatch match, byte[] data)
	{
		match.data = data;
		Save(match);
	}

	public static void TakeTurn(TurnBasedMatch match, byte[] data)
	{
		match.data = data;
		match.currentTurn = 1 - match.currentTurn;
		Save(match);
	}

	// The turn passes on with the match ended, so the other player still loads it once.
	public static void Finish(TurnBasedMatch match, byte[] data)
	{
		match.ended = true;
		TakeTurn(match, data);
	}
}

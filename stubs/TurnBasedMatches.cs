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
	public bool closed { get; set; }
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

	static TurnBasedMatch Read(string file) => JsonSerializer.Deserialize<TurnBasedMatch>(File.ReadAllText(file));

	static TurnBasedMatch[] All() =>
		Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.json").OrderBy(f => f).Select(Read).ToArray() : new TurnBasedMatch[0];

	// A new game takes the open seat of a match that waits for an opponent, or starts a match.
	public static TurnBasedMatch NewMatch()
	{
		TurnBasedMatch match = All().FirstOrDefault(m => !m.ended && m.players[1] == null && m.currentTurn == 1 && m.players[0] != localPlayer);
		if (match == null)
		{
			match = new TurnBasedMatch { matchId = DateTime.UtcNow.Ticks.ToString() };
			match.players[0] = localPlayer;
		}
		else match.players[1] = localPlayer;
		Save(match);
		return match;
	}

	public static TurnBasedMatch Load(string matchId) => All().FirstOrDefault(m => m.matchId == matchId);

	// A match whose turn is the local player's: the one asked for, else the first. An ended match
	// is handed over once, so the other player sees how it ended, and is closed.
	public static TurnBasedMatch LoadMyTurn(string matchId = null)
	{
		TurnBasedMatch match = All().OrderBy(m => m.matchId != matchId).FirstOrDefault(m => !m.closed && m.players[m.currentTurn] == localPlayer);
		if (match != null && match.ended)
		{
			match.closed = true;
			Save(match);
		}
		return match;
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

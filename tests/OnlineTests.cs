/*
 * Plays online matches between two local identities that share one data folder, so the program run
 * as one player sees the other's saved turns. NewGame walks the menu into a new online game,
 * Return reopens a saved match when its turn comes back, and the helpers read the match id and
 * ring letters from the live scene. The tests cover turn taking, reopening a waiting match, seeing
 * a lost match and reading match data back into the board.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	/// <summary>
	/// A new GUID folder for each call keeps saved matches apart between tests. Passing the same
	/// path to several sessions is how two players share one match.
	/// </summary>
	static string NewData() => Path.Combine(Path.GetTempPath(), "word-ring-tests", System.Guid.NewGuid().ToString("N"));

	// Through the menu into a new online game, as the given local player.
	static Session NewGame(string player, string data)
	{
		// The local identity must be set before the run starts, so that the match is opened as
		// that player.
		TurnBasedMatches.localPlayer = player;
		Session game = Play.Start(0, 1, data);
		game.Run("wait 2", "tap Online", "wait 0.5");
		// The Online slides appear only until they have been seen, so Continue is tapped only when
		// it is on screen.
		if (game.Run("show").Contains("Continue")) game.Run("tap Continue", "tap Continue");
		game.Run("wait 1", "tap New Online Game", "wait 1", "tap Level One", "wait 5");
		return game;
	}

	// The program that waited for its turn: the match opens again when the turn comes back, here
	// within 7 s of choosing the level, while the Manager's newGame is still set.
	static Session Return(string player, string data, string matchId)
	{
		TurnBasedMatches.localPlayer = player;
		Session game = Play.Start(0, 1, data);
		GameObject.Find("Manager").GetComponent<GameManager>().newGame = true;
		TurnBasedMaster master = GameObject.Find("Manager").GetComponent<TurnBasedMaster>();
		// The match is loaded from the shared data, and checkForTurn then opens it because the
		// turn has come back to this player.
		master.currentMatch = TurnBasedMatches.Load(matchId);
		master.checkForTurn();
		game.Run("wait 4");
		return game;
	}

	static string MatchId => GameObject.Find("Manager").GetComponent<TurnBasedMaster>().currentMatch.matchId;

	/// <summary>
	/// Joins the letters of slots 0 to 9, the same order that SetRing fills.
	/// </summary>
	static string Ring(int player) => string.Concat(Play.Player(player).slots.Select(s => s.GetComponent<SlotScript>().getLetter()));

	[Fact]
	public void TwoPlayersTakeTurnsOnOneMatch()
	{
		string data = NewData();
		Session ann = NewGame("ann", data);
		// Ann spins, swaps her centre into slot 0, then records both rings and her new centre
		// before ending the turn.
		ann.Run("tap P0.key", "wait 1", "swipe P0.centre P0.s0", "wait 1");
		string annRing = Ring(0), bobRing = Ring(1);
		char annCentre = Play.Player(0).centralSlot.GetComponent<SlotScript>().getLetter()[0];
		Assert.Contains("(waiting for the other player)", ann.Run("tap P0.key", "wait 1", "show"));
		TurnBasedMatch match = TurnBasedMatches.Load(MatchId);
		// Ending the turn saves the match with currentTurn 1, which is Bob's turn.
		Assert.Equal(1, match.currentTurn);

		Session bob = NewGame("bob", data);
		// Each player sees their own ring as P0, so Bob's view has the two rings the other way
		// round from Ann's.
		Assert.Equal((bobRing, annRing), (Ring(0), Ring(1)));
		Assert.Contains($"ring P0 (turn; key spins): {string.Join("  ", bobRing.ToCharArray())}  centre {annCentre}", bob.Run("show"));
		bob.Run("tap P0.key", "wait 1", "tap P0.key", "wait 1");
		// Bob spins and ends his turn, which hands currentTurn back to 0.
		Assert.Equal(0, TurnBasedMatches.Load(match.matchId).currentTurn);

		Return("ann", data, match.matchId);
		Assert.Equal(match.matchId, MatchId);
		Assert.Equal((annRing, bobRing), (Ring(0), Ring(1)));
		Assert.Equal(0, Play.Master.playersTurn);
		// Back with Ann, the same match has both rings in her order, it is her turn and input is
		// not locked.
		Assert.False(Play.Master.forceLock);
	}

	[Fact]
	public void ANewRunOpensTheMatchWaitingAtItsTurn()
	{
		string data = NewData();
		NewGame("ann", data).Run("tap P0.key", "wait 1", "tap P0.key", "wait 1");
		string matchId = MatchId, annRing = Ring(0);
		NewGame("bob", data).Run("tap P0.key", "wait 1", "swipe P0.centre P0.s0", "wait 1", "tap P0.key", "wait 1");
		string bobRing = Ring(0);
		// Ann's new run reopens the match that waits for her instead of creating another one.
		NewGame("ann", data);
		Assert.Equal(matchId, MatchId);
		Assert.Equal((annRing, bobRing), (Ring(0), Ring(1)));
	}

	[Fact]
	public void TheOtherPlayerSeesTheWonMatch()
	{
		string data = NewData();
		NewGame("ann", data).Run("tap P0.key", "wait 1", "tap P0.key", "wait 1");
		string matchId = MatchId;
		Session bob = NewGame("bob", data);
		// Bob wins by lighting his whole ring, and the winner sees the aurora sky.
		bob.LightTheRing("wait 3");
		Assert.Contains("sky: aurora", bob.Run("show"));

		Session ann = Return("ann", data, matchId);
		string lost = ann.Run("wait 2", "show");
		// Ann sees Bob's ring fully lit on her side as P1, the storm sky, the winning words and a
		// Peek button.
		Assert.Contains("ring P1: T* H* E* C* A* T* S* A* T* E*", lost);
		Assert.Contains("sky: storm", lost);
		Assert.Contains("WinWords: THE CAT SAT ATE", lost);
		Assert.Contains("Peek", lost);
		// The finished match is no longer counted as waiting for her turn.
		Assert.Null(TurnBasedMatches.LoadMyTurn());
		// OnlineNewGame starts a match with a different id in scene 3.
		ann.Run("tap OnlineNewGame", "wait 2");
		Assert.NotEqual(matchId, MatchId);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MatchDataReadsBackIntoTheBoard()
	{
		Session game = NewGame("ann", NewData());
		MasterScript m = Play.Master;
		Play.SetRing(0, "THECATSATE");
		game.Run("swipe P0.s0 P0.s1 P0.s2", "swipe P0.s3 P0.s4 P0.s5", "swipe P0.s6 P0.s7 P0.s8");
		// The picked flags are cloned so that clearing the pool cannot change the saved copy.
		bool[] pool = (bool[])m.poolPicked.Clone();
		string rings = Ring(0) + Ring(1);
		// The data is stored as localMData, which loadPool and loadBalls read back after the rings
		// and pool are wiped.
		m.localMData = m.generateMatchData(true);
		Play.SetRing(0, "QQQQQQQQQQ");
		Play.SetRing(1, "QQQQQQQQQQ");
		m.clearPool();
		m.loadPool();
		m.loadBalls();
		Assert.Equal(pool, m.poolPicked);
		Assert.Equal(rings, Ring(0) + Ring(1));

		// The fourth word, ATE at slots 7 to 9, completes the ring before the win data is
		// generated.
		game.Run("swipe P0.s7 P0.s8 P0.s9");
		byte[] won = m.generateMatchData(false);
		Play.SetRing(1, "THECATSATE");
		// With ring 1 holding the same letters and playersTurn set to 1, loadWinWords applies the
		// words to player 1.
		m.playersTurn = 1;
		m.loadWinWords(won);
		PlayerScript winner = Play.Player(1);
		Assert.Equal("THE CAT SAT ATE ", winner.getWordsFromArray());
		// Each word is stored at the slot where it starts: THE at 0, CAT at 3, SAT at 6 and ATE at
		// 7.
		Assert.Equal(new[] { "THE", "CAT", "SAT", "ATE" }, new[] { 0, 3, 6, 7 }.Select(i => winner.wordList[i]));
		Assert.True(m.loadWordsNew);
		Assert.False(winner.selClockwise);
	}

	[Fact]
	public void ThePlayerTextOpensTheMenuScreenAndContinueClosesIt()
	{
		Session game = NewGame("ann", NewData());
		// The player text opens the continue page and hides the menu button. PageContinue then
		// restores it within 3 s.
		string menu = game.Run("tap PlayerText", "wait 0.5", "show");
		Assert.Contains("ContinuePage", menu);
		Assert.DoesNotContain("MenuButton", menu);
		string back = game.Run("tap PageContinue", "wait 3", "show");
		Assert.DoesNotContain("ContinuePage", back);
		Assert.Contains("MenuButton", back);
	}
}

/*
 * Checks single-player modes: Classic's turn count and its loss, Beginner's turn count, session
 * points and one-time achievements, winning with Done and the saved high scores, and the share
 * buttons. Platform service calls are checked through the messages recorded in
 * PlatformServices.received.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SinglePlayerTests
{

	[Fact]
	public void EachKeyPressTakesATurnAndTryAgainAfterTheLastLoses()
	{
		Session game = Play.Single();
		// Classic starts with 17 turns.
		Assert.Contains("TurnsLeft: 17", game.Run("show"));
		Play.SetRing(0, "THECATSATE");
		// The key tap after the word unlights it, so no star stays in the output.
		Assert.DoesNotContain("*", game.Run("swipe P0.s0 P0.s1 P0.s2", "tap P0.key", "wait 0.7", "show"));
		// One tap plus these fifteen make sixteen turns, which leaves 17 - 16 = 1.
		for (int turn = 0; turn < 15; turn++) game.Run("tap P0.key", "wait 0.7");
		string last = game.Run("show");
		Assert.Contains("TurnsLeft: 1\n", last);
		Assert.DoesNotContain("LoseText", last);
		// The seventeenth tap uses the last turn: the out-of-turns text shows and the key is gone.
		last = game.Run("tap P0.key", "wait 0.7", "show");
		Assert.Contains("LoseText: OUT OF TURNS", last);
		Assert.DoesNotContain("P0.key", last);
		string lost = game.Run("tap Try Again", "wait 3", "show");
		Assert.Contains("sky: storm", lost);
		Assert.Contains("WinWords: MAYBE NEXT TIME?", lost);
		// The ad object stays hidden during the loss scene and appears after a further 3.5 s.
		Assert.False(Play.Master.adObj.activeSelf);
		game.Run("wait 3.5");
		Assert.True(Play.Master.adObj.activeSelf);
	}

	[Fact]
	public void BeginnerHasItsOwnTurnCount()
	{
		Session game = Play.Single("Beginner");
		// Beginner loads scene 6 and allows 25 turns.
		Assert.Equal(6, Application.loadedLevel);
		Assert.Contains("TurnsLeft: 25", game.Run("show"));
	}

	[Fact]
	public void SessionPointsShowAndEachAchievementPopsUpOnlyTheFirstTime()
	{
		Session game = Play.Single();
		Play.SetRing(0, "THECATSATE");
		// THE and the four-letter CATS together score 90 and unlock two achievements, which show
		// in one popup joined by " / ".
		string words = game.Run("swipe P0.s0 P0.s1 P0.s2", "swipe P0.s3 P0.s4 P0.s5 P0.s6", "wait 2", "show");
		Assert.Contains("Points: 90", words);
		Assert.Contains("popup: Achievement Unlocked: Baby Step  /  First Four Letter Word", words);
		Assert.Contains("achievement Baby Step", PlatformServices.received.Last());
		game.Run("wait 5", "tap P0.key", "wait 0.7");
		Play.SetRing(0, "THECATSATE");
		// A second four-letter word brings no popup, and the last message sent is still the Baby
		// Step one.
		Assert.DoesNotContain("popup", game.Run("swipe P0.s3 P0.s4 P0.s5 P0.s6", "wait 0.5", "show"));
		Assert.Contains("achievement Baby Step", PlatformServices.received.Last());
	}

	[Fact]
	public void DoneWinsPostsTheScoreAndKeepsTheHighScores()
	{
		// All three runs share this data folder, so the third one can read both saved high scores.
		string data = Path.Combine(Path.GetTempPath(), "word-ring-tests", System.Guid.NewGuid().ToString("N"));
		Session game = Play.Single("Classic", data);
		game.LightTheRing("wait 1");
		Assert.Contains("Done", game.Run("show"));
		string won = game.Run("tap Done", "wait 3", "show");
		Assert.Contains("sky: aurora", won);
		Assert.Contains("WinWords: THE CAT SAT ATE", won);
		Assert.Contains("score 120", PlatformServices.received);
		// After the win, the key's KeyTurn animation is no longer playing.
		Assert.False(Play.Master.Players[0].GetComponent<PlayerScript>().Key.transform.parent.GetComponent<Animation>().IsPlaying("KeyTurn"));

		game = Play.Single("Classic", data);
		Play.SetRing(0, "ABANDONEDC");
		// ABANDONED and then CAB, wrapping from slot 9, close the ring for 390 points.
		game.Run("swipe P0.s0 P0.s1 P0.s2 P0.s3 P0.s4 P0.s5 P0.s6 P0.s7 P0.s8", "swipe P0.s9 P0.s0 P0.s1", "wait 1", "tap Done", "wait 3");
		game = Play.Single("Classic", data);
		string scores = game.Run("tap MenuButton", "wait 0.5", "show");
		// Both entries must be found past the heading, and the 390 entry must come before the 120
		// entry, which shows the highest score is listed first.
		int best = scores.IndexOf("<size=90>390</size>  /  <size=60>ABANDONED CAB </size>"), next = scores.IndexOf("<size=90>120</size>  /  <size=60>THE CAT SAT ATE </size>");
		Assert.Contains("HighScoreText: <size=100>My High Scores</size>", scores);
		Assert.True(best > 0 && next > best);
	}

	[Fact]
	public void SharingHandsThePostAndTheWordsOn()
	{
		Session game = Play.Single();
		game.LightTheRing("wait 1");
		game.Run("tap Facebook", "wait 0.1");
		Assert.EndsWith(" My words: THE CAT SAT ATE.", Play.Master.Share.GetComponent<Poster>().lastPost);
		game.Run("tap Share Words");
		Assert.Equal("share words THE CAT SAT ATE", PlatformServices.received.Last());
		// Called directly with the Share Words object, the player adds the points to the shared
		// words.
		Play.Player(0).sendWordsToSocial(Play.Master.Share.transform.Find("Share Words").gameObject);
		Assert.Equal("share 120 points, words THE CAT SAT ATE", PlatformServices.received.Last());
		// Column 12 of all ten rows gets a long word, so the tweet text goes past its limit.
		for (int i = 0; i < 10; i++) Play.Player(0).allWords[i, 12] = "WORDSMITHERY";
		game.Run("tap Twitter", "wait 0.1");
		string tweet = Play.Master.Share.GetComponent<Social>().testText;
		// The over-long tweet is cut to 136 characters, ending with "...".
		Assert.Equal(136, tweet.Length);
		Assert.EndsWith("...", tweet);
		// shareSocial accepts a null third argument and still sends the caption and message.
		GameObject.Find("Manager").GetComponent<GameManager>().shareSocial("caption", "message", null);
		Assert.Equal("share caption message", PlatformServices.received.Last());
	}
}

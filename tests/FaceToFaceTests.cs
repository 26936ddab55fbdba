/*
 * Drives face-to-face games through the menu with the shared Play helpers and checks the board
 * through its scripts and through the text that the "show" command prints. Each test starts a
 * fresh run with seed 1 and reaches the game by tapping through the Face to Face slides and a
 * level button. The tests cover dealing from the pool, the redeal of cursed rings, swapping and
 * undoing, key spins and turn passing, word direction, swipe popups, the win scene, the in-game
 * menu and how the view turns with device tilt.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FaceToFaceTests
{
	[Fact]
	public void BothRingsAndTheCentreAreDealtFromThePoolWithoutRepeats()
	{
		Play.FaceToFace();
		MasterScript m = Play.Master;
		// Two rings of ten slots plus one shared centre make 21 picked pool entries.
		Assert.Equal(21, m.poolPicked.Count(p => p));
		Assert.Equal(42, m.ballsLeft);
		// Collects the letter numbers from both players' ten slots and adds player 0's centre.
		// Both lists are sorted, so comparing them with the picked pool letters checks the dealt
		// letters as a multiset, whatever order they were dealt in.
		int[] dealt = new[] { 0, 1 }.SelectMany(p => Play.Player(p).slots).Select(s => s.GetComponent<SlotScript>().getLetterNum())
			.Append(Play.Player(0).GetCenter()).OrderBy(l => l).ToArray();
		int[] picked = m.pool.Where((letter, i) => m.poolPicked[i]).OrderBy(l => l).ToArray();
		Assert.Equal(picked, dealt);
	}

	[Fact]
	public void ACursedRunInEitherDirectionIsRedealt()
	{
		Play.FaceToFace();
		// Slots 1 to 4 hold the run reading forward, and the next SetRing holds the same run
		// reversed, so curse detection must check both directions.
		Play.SetRing(1, "QDAMNQQQQQ");
		Assert.True(Play.Player(1).checkForCurses());
		Play.SetRing(1, "QNMADQQQQQ");
		// ensureClean has to redeal the reversed ring. Both rings then pass checkForCurses, and
		// ring 1 no longer reads as it was set.
		Play.Master.ensureClean();
		Assert.All(new[] { 0, 1 }, p => Assert.False(Play.Player(p).checkForCurses()));
		Assert.NotEqual("QNMADQQQQQ", string.Concat(Play.Player(1).slots.Select(s => s.GetComponent<SlotScript>().getLetter())));
	}

	[Fact]
	public void SwapThenUndo()
	{
		Session game = Play.FaceToFace();
		Play.SetRing(0, "THECATSATE");
		Play.Player(0).SetCenter('Q' - 'A');
		// Dragging the centre onto slot 3 swaps them: slot 3 takes Q and the centre takes C, as
		// the next assertion shows.
		game.Run("swipe P0.centre P0.s3", "wait 0.3");
		Assert.Contains("ring P0 (turn; key ends it): T  H  E  Q  A  T  S  A  T  E  centre C", game.Run("show"));
		Assert.DoesNotContain("Undo", game.Run("show"));
		// A second move after the swap is refused with this popup. The waits let the Undo button
		// appear before it is tapped.
		Assert.Contains("popup: You've made your swap already.", game.Run("tap P0.centre", "wait 0.5", "show"));
		game.Run("wait 0.5", "tap Undo", "wait 1");
		// Undo restores C to slot 3 and Q to the centre, and the key goes back to spinning.
		Assert.Contains("ring P0 (turn; key spins): T  H  E  C  A  T  S  A  T  E  centre Q", game.Run("show"));
		// Once the undo's swap is over, the switch arm rests flat.
		Assert.Equal(0, Play.Player(0).c2.transform.localEulerAngles.x);
	}

	[Fact]
	public void KeySpinsThenEndsTheTurn()
	{
		Session game = Play.FaceToFace();
		MasterScript m = Play.Master;
		int ballsLeft = m.ballsLeft;
		// A spin draws one ball, so ballsLeft drops by exactly one.
		game.Run("tap P0.key", "wait 1");
		Assert.Equal(ballsLeft - 1, m.ballsLeft);
		// Only the key passes the turn: no timer runs it out.
		Assert.Contains("ring P0 (turn; key ends it)", game.Run("wait 205", "show"));
		// The second tap passes the turn: playersTurn and User both become 1, and only player 1's
		// slots take input.
		game.Run("tap P0.key", "wait 0.5");
		Assert.Equal((1, 1), (m.playersTurn, m.User));
		Assert.True(Play.Player(1).slotsEnabled);
		Assert.False(Play.Player(0).slotsEnabled);
		Assert.Contains("ring P1 (turn; key spins)", game.Run("show"));
	}

	[Fact]
	public void WordsLightTheirBallsAndKeepOneDirection()
	{
		Session game = Play.FaceToFace();
		Play.SetRing(0, "THECATSATE");
		// In the show output, a star after a letter marks it as lit.
		Assert.Contains("T* H* E* C  A  T", game.Run("swipe P0.s0 P0.s1 P0.s2", "show"));
		Assert.Contains("T* H* E* C* A* T*", game.Run("swipe P0.s3 P0.s4 P0.s5", "show"));
		// A word the other way clears the lit words and turns the direction.
		Assert.Contains("T  H  E  C  A  T  S  A* T* E*", game.Run("swipe P0.s9 P0.s8 P0.s7", "show"));
		// After the first change of direction, a forward word raises no popup, but the backward
		// word that follows it is refused.
		Assert.DoesNotContain("popup", game.Run("wait 0.2", "swipe P0.s0 P0.s1 P0.s2", "show"));
		Assert.Contains("popup: All words must go in the same direction.", game.Run("wait 0.2", "swipe P0.s9 P0.s8 P0.s7", "show"));
	}

	[Fact]
	public void MistakenSwipesGiveTheirPopups()
	{
		Session game = Play.FaceToFace();
		Play.SetRing(0, "BEQQQQQQQQ");
		// A two-letter swipe is rejected as too short.
		Assert.Contains("popup: Words must be at least three letters long.", game.Run("swipe P0.s0 P0.s1", "show"));
		// Each 4.5 s wait lets the current popup clear before the next check. The two short swipes
		// that follow build up the messages that the next assertion sees joined by " / ".
		game.Run("wait 4.5", "swipe P0.s2 P0.s3", "swipe P0.s3 P0.s4");
		Assert.Contains("popup: Only the center letter can be moved.  /  You can't swap", game.Run("swipe P0.s4 P0.s5", "show"));
		game.Run("wait 4.5");
		// Swiping all ten slots in one stroke is refused as more than one word.
		Assert.Contains("popup: Words must be swiped one by one.", game.Run("swipe P0.s0 P0.s1 P0.s2 P0.s3 P0.s4 P0.s5 P0.s6 P0.s7 P0.s8 P0.s9", "show"));
		game.Run("wait 4.5");
		// The trailing newline checks that this popup stands alone, with no second message joined
		// after it.
		Assert.Contains("popup: Only the center letter can be moved.\n", game.Run("swipe P0.s2 P0.centre", "show"));
	}

	[Fact]
	public void AFullyLitRingWinsAndShowsTheWinScene()
	{
		Session game = Play.FaceToFace();
		// Lighting all four words sets off the flare at once, and the sunrise and win words follow
		// about 3 s later.
		game.LightTheRing("wait 0.2");
		Assert.Contains("sky: flare", game.Run("show"));
		string won = game.Run("wait 3", "show");
		Assert.Contains("sky: sunrise", won);
		Assert.Contains("WinWords: THE CAT SAT ATE", won);
		Assert.Contains("buttons: P1.key, P0.key, NewGame, ToMainMenu", won);
		// NewGame reloads scene 1 and the sky state is gone.
		game.Run("tap NewGame", "wait 1.5");
		Assert.Equal(1, Application.loadedLevel);
		Assert.DoesNotContain("sky:", game.Run("show"));
	}

	[Fact]
	public void InGameMenuShowsHelpRulesAndLeadsToTheMainMenu()
	{
		Session game = Play.FaceToFace();
		Assert.Contains("buttons: Continue, Help, Rules, Settings, Main Menu, Bug Report, PanelBack", game.Run("tap MenuButton", "wait 0.5", "show"));
		Assert.Contains("MenuText: HOW TO PLAY", game.Run("tap Help", "show"));
		Assert.Contains("MenuText: RULES", game.Run("tap Rules", "show"));
		Assert.Contains("SettingsPage: Sound and music", game.Run("tap Settings", "show"));
		game.Run("tap Bug Report");
		// Bug Report opens a mailto: URL instead of loading a scene.
		Assert.StartsWith("mailto:", Application.openedUrls.Last());
		game.Run("tap Main Menu", "wait 0.5");
		// Main Menu passes through scene 1 first, and MainMenu3 is loaded a second later.
		Assert.Equal(1, Application.loadedLevel);
		game.Run("wait 1");
		Assert.Equal("MainMenu3", Application.loadedLevelName);
	}

	[Fact]
	public void LyingFlatTheViewFollowsTheTurnAndUprightItFollowsTheDevice()
	{
		Session game = Play.FaceToFace();
		// With the device lying face up, the two key taps end player 0's turn. The view then turns
		// upside down for player 1, while upright tilts follow the device instead.
		game.Run("tilt faceup", "tap P0.key", "wait 1", "tap P0.key", "wait 1");
		Assert.Contains("view turned upside down", game.Run("show"));
		Assert.DoesNotContain("view turned upside down", game.Run("tilt portrait", "wait 1", "show"));
		Assert.Contains("view turned upside down", game.Run("tilt upsidedown", "wait 1", "show"));
	}
}

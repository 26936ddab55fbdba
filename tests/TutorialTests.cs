/*
 * Covers the face-to-face tutorial, its slides and the timed tutorial pages. The face-to-face
 * tutorial deals preset rings, reveals its centre after a forward and then a reverse word, and
 * prompts the swap, spin and undo steps before the opponent plays. The slides and the timed pages
 * move forward and back and lead on to other scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static TutorialInteract Tutorial => Play.Master.Players[0].GetComponent<TutorialInteract>();

	static Session FaceToFaceTutorial()
	{
		Session game = Play.Start();
		// The 2.5 s wait lets the tutorial scene load and deal its preset rings.
		game.Run("wait 2", "tap Tutorial", "wait 0.5", "tap Face to Face Tutorial", "wait 2.5");
		return game;
	}

	// The reverse word reveals the centre; the sequence is done 11 seconds later.
	static string Reveal(Session game) =>
		game.Run("swipe P0.s0 P0.s1 P0.s2", "wait 1", "swipe P0.s3 P0.s2 P0.s1 P0.s0", "wait 12", "show");

	[Fact]
	public void TheTutorialDealsItsPresetLetters()
	{
		Session game = FaceToFaceTutorial();
		string screen = game.Run("show");
		// A centre of "-" means the tutorial deals no centre letter at first.
		Assert.Contains("ring P1: L  O  V  E  M  A  T  C  H  S  centre -", screen);
		Assert.Contains("ring P0 (turn; key spins): R  A  T  S  W  O  R  D  I  N  centre -", screen);
	}

	[Fact]
	public void AfterAPointsGameTheTutorialPlaysWithoutPoints()
	{
		Session game = Play.FaceToFace("Level Two");
		// Escape leaves the Level Two game for the menu. The tutorial then turns points mode off,
		// although the earlier game used it.
		game.Run("key escape", "wait 2", "tap Tutorial", "wait 0.5", "tap Face to Face Tutorial", "wait 2.5");
		Assert.False(Play.Master.pointsMode);
		Assert.Contains("R* A* T*", game.Run("swipe P0.s0 P0.s1 P0.s2", "wait 1", "show"));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void WordsThenTheReverseWordRevealTheCentreAndTheHandHintStopsOnAWord()
	{
		Session game = FaceToFaceTutorial();
		Animation hand = GameObject.Find("Hand").GetComponent<Animation>();
		game.Run("wait 1");
		Assert.True(hand.isPlaying);
		// The forward word RAT asks for a reverse word.
		Assert.Contains("TutorialText shows: Now swipe a word the other way round", game.Run("swipe P0.s0 P0.s1 P0.s2", "wait 1", "show"));
		game.Run("wait 5");
		// The hand hint stops 5 s after a word has been swiped.
		Assert.False(hand.isPlaying);
		// Swiping slots 3 back to 0 reads STAR the other way. Twelve seconds later the tutorial
		// text is gone, the centre P is shown and the hand is set to play again.
		string revealed = game.Run("swipe P0.s3 P0.s2 P0.s1 P0.s0", "wait 12", "show");
		Assert.DoesNotContain("TutorialText", revealed);
		Assert.Contains("TopText shows: Spin, swap, then end your turn", revealed);
		Assert.Contains("BottomText shows: Turn the key to spin", revealed);
		Assert.Contains("centre P", revealed);
		Assert.True(GameObject.Find("Hand").GetComponent<Hand>().playHand);
	}

	[Fact]
	public void SwapSpinAndUndoShowTheirTexts()
	{
		Session game = FaceToFaceTutorial();
		Reveal(game);
		// Swapping before spinning triggers the Oops hint, and Undo puts R back in slot 0.
		Assert.Contains("BottomText shows: Oops: spin before you swap", game.Run("swipe P0.centre P0.s0", "wait 0.5", "show"));
		game.Run("wait 1", "tap Undo", "wait 1");
		Assert.Contains("ring P0 (turn; key spins): R", game.Run("show"));
		// Spinning first leads to the hint to drag the centre, and swapping then prompts the key
		// to end the turn.
		Assert.Contains("BottomText shows: Drag the centre letter onto the first letter", game.Run("tap P0.key", "wait 1", "show"));
		string swapped = game.Run("swipe P0.centre P0.s0", "wait 0.5", "show");
		Assert.Contains("TopText shows: Turn the key again to end your turn", swapped);
		Assert.DoesNotContain("BottomText", swapped);
	}

	[Fact]
	public void AfterTheTurnTheOpponentPlaysItsOwn()
	{
		Session game = FaceToFaceTutorial();
		Reveal(game);
		game.Run("tap P0.key", "wait 1", "swipe P0.centre P0.s0", "wait 1", "tap P0.key", "wait 1");
		Assert.Equal(1, Play.Master.playersTurn);
		string back = game.Run("wait 5", "show");
		// The opponent's own turn swapped slot 2 of its ring with the centre: the V it held moved
		// to the centre and a T took its place.
		Assert.Contains("ring P1: L  O  T  E  M  A  T  C  H  S", back);
		Assert.Contains("ring P0 (turn; key spins)", back);
		Assert.Contains("centre V", back);
	}

	[Fact]
	public void AFullRingGoesOnToTheSlidesAndTheNavigationButtonsLoadTheirScenes()
	{
		Session game = FaceToFaceTutorial();
		// TutAgain reloads the tutorial in scene 5.
		game.Run("tap TutAgain", "wait 0.1");
		Assert.Equal(5, Application.loadedLevel);
		game.LightTheRing("wait 3");
		Assert.Equal("Slides", Application.loadedLevelName);
		// A fresh run is started directly in scene 5 to check that TutPrev loads scene 4.
		Play.Start(5).Run("tap TutPrev", "wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void SlidesGoForwardAndBackAndTheLastLeadsToAGame()
	{
		Session game = Play.Start(9);
		Assert.Contains("Slides shows: Slide 1", game.Run("show"));
		Assert.DoesNotContain("SlideBack", game.Run("show"));
		// Each tap on Slides moves forward one slide, so two taps from slide 1 reach slide 3 and
		// SlideBack returns to 2.
		Assert.Contains("Slides shows: Slide 3", game.Run("tap Slides", "tap Slides", "show"));
		Assert.Contains("Slides shows: Slide 2", game.Run("tap SlideBack", "show"));
		// Four more taps reach slide 6, and a tap on the last slide loads scene 1.
		Assert.StartsWith("scene 9 Slides\nSlides shows: Slide 6", game.Run("tap Slides", "tap Slides", "tap Slides", "tap Slides", "wait 0.1", "show"));
		game.Run("tap Slides", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TimedTutorialPagesSettleOnAPageAndReturnGoesToTheMenu()
	{
		Session game = Play.Start(8);
		Dots dots = GameObject.Find("Dots").GetComponent<Dots>();
		// A swipe from Dot3 to Dot0 settles on page 1, which is then the only playing page with a
		// fully opaque dot.
		Assert.Contains("Page1 shows", game.Run("swipe Dot3 Dot0", "wait 1", "show"));
		Assert.Equal(1, dots.currentPage);
		Assert.True(GameObject.Find("Page1").GetComponent<Animator>().GetBool("Playing"));
		Assert.False(GameObject.Find("Page0").GetComponent<Animator>().GetBool("Playing"));
		Assert.Equal(1f, dots.transform.GetChild(1).GetComponent<Renderer>().material.color.a);
		// Releasing the press off the Return button leaves scene 8 and page 1 unchanged, while
		// Escape goes to the main menu.
		Assert.Contains("Page1 shows", game.Run("swipe Return Dot3", "wait 1", "show"));
		Assert.Equal(8, Application.loadedLevel);
		game.Run("key escape", "wait 0.1");
		Assert.Equal("MainMenu3", Application.loadedLevelName);
	}
}

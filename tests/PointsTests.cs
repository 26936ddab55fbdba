/*
 * Checks points mode in face-to-face games: Level Two wins once the goal is reached and the circle
 * closed, Level Three does not win when a full ring scores below its goal and a swap clears the
 * score, and Level One has no points or bar.
 */
using UnityEngine;
using Xunit;

public class PointsTests
{
	[Fact]
	public void LevelTwoWinsOnceTheGoalIsReachedAndTheCircleClosed()
	{
		Session game = Play.FaceToFace("Level Two");
		Play.SetRing(0, "ABANDONEDC");
		// The nine-letter ABANDONED scores 360, which passes the 350 goal, but slot 9 is still
		// unlit, so the game is not won.
		string reached = game.Run("swipe P0.s0 P0.s1 P0.s2 P0.s3 P0.s4 P0.s5 P0.s6 P0.s7 P0.s8", "wait 3", "show");
		Assert.Contains("Points: 360", reached);
		Assert.Contains("Goal: Close Circle to Win", reached);
		Assert.False(Play.Master.gameWon);
		// CAB wraps from slot 9 back to slots 0 and 1 and closes the circle: 360 plus 30 makes
		// 390.
		game.Run("swipe P0.s9 P0.s0 P0.s1");
		Assert.True(Play.Master.gameWon);
		Assert.Equal(390, Play.Master.pointsDisplay.GetComponent<pointsScript>().points);
	}

	[Fact]
	public void AFullRingBelowTheGoalDoesNotWinAndASwapClearsTheScore()
	{
		Session game = Play.FaceToFace("Level Three");
		// The four short words make 120 points, well below the goal of 600, so the full ring alone
		// does not win.
		string full = game.LightTheRing("wait 3", "show");
		Assert.Contains("T* H* E* C* A* T* S* A* T* E*", full);
		Assert.Contains("Points: 120", full);
		Assert.Contains("Goal: 600", full);
		Assert.False(Play.Master.gameWon);
		// The swap unlights every letter and resets the bar's amount to 0.
		Assert.DoesNotContain("*", game.Run("swipe P0.centre P0.s0", "wait 1", "show"));
		Assert.Equal(0, Play.Master.BScript.amountScored);
	}

	[Fact]
	public void LevelOneHasNoPointsOrBar()
	{
		Session game = Play.FaceToFace();
		Assert.False(Play.Master.pointsMode);
		Assert.DoesNotContain("Points", game.Run("swipe P0.s7 P0.s8 P0.s9", "show"));
		Assert.False(Play.Master.BScript.gameObject.activeSelf);
	}
}

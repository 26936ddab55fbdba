/*
 * Checks timed mode after choosing Basic: when the clock runs out, a full ring deals the next
 * level and an open ring ends the game. It also checks that Done moves on at once without a second
 * round firing, and that FillSwirl.shift keeps the ring order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TimedTests
{
	/// <summary>
	/// FillSwirl belongs to the MasterScript in the current scene.
	/// </summary>
	static FillSwirl Fill => Play.Master.fillSwirl;

	static Session Timed()
	{
		Session game = Play.Start();
		game.Run("wait 2", "tap Timed", "wait 0.5", "tap Continue", "wait 0.5", "tap Basic", "wait 2");
		return game;
	}


	[Fact]
	public void AFullRingWhenTheClockRunsOutDealsTheNextLevel()
	{
		Session game = Timed();
		Assert.Contains("LevelNum: 1", game.Run("show"));
		game.LightTheRing();
		// Once the clock runs out with the ring full, level 2 is dealt unlit, and its 120 points
		// show in GamePoints 2 s later.
		game.Run("wait 58");
		string next = game.Run("show");
		Assert.Contains("LevelNum: 2", next);
		Assert.Contains("GamePoints: 120", game.Run("wait 2", "show"));
		Assert.DoesNotContain("*", next);
		Assert.Equal(Fill.colors[0], Fill.colorShift.Color1);
		// The pitch target comes from Round(z * -0.5 + 11) on entry 2 of levelList: a z of 4 would
		// give 9.
		Assert.Equal(Mathf.RoundToInt(Fill.levelList[2].z * -0.5f + 11f), Fill.pitchBend.targetInt);
		Assert.Equal(0.25f, Fill.starsRot.rotAmount);
		Assert.False(Play.Master.gameWon);
	}

	[Fact]
	public void AnOpenRingWhenTheClockRunsOutEndsTheGame()
	{
		Session game = Timed();
		// 8000 points are set by hand so that the posted timed score can be checked.
		Play.Master.gamePoints.GetComponent<pointsScript>().points = 8000;
		// At 50 s the HURRY ticket shows, and 12 s later the open ring ends the game.
		Assert.Contains("Ticket: HURRY", game.Run("wait 50", "show"));
		string lost = game.Run("wait 12", "show");
		Assert.Contains("sky: storm", lost);
		Assert.Contains("WinWords: EXCELLENT JOB!", lost);
		Assert.Contains("timed score 8000", PlatformServices.received);
	}

	[Fact]
	public void DoneDealsTheNextRingAtOnceAndThePendingRoundNoLongerFires()
	{
		Session game = Timed();
		game.LightTheRing();
		// Done deals level 2 right away, without waiting for the clock.
		Assert.Contains("LevelNum: 2", game.Run("tap Done", "show"));
		// The level-two ring is lit too; level one's round, had it still been pending, would end
		// the game just after level two's round deals level three.
		game.LightTheRing();
		game.Run("wait 58");
		// Only one level-up fires after the wait, so the fill stops at level 3 and the game is not
		// won.
		Assert.Equal(3, Fill.level);
		Assert.False(Play.Master.gameWon);
	}

	[Fact]
	public void AShiftedRingKeepsAllTenLettersInRingOrder()
	{
		Timed();
		for (int i = 0; i < 20; i++)
		{
			// Doubling the result turns any rotation into a substring: "DEFGHIJABC" twice contains
			// "ABCDEFGHIJ". The reversed check also accepts a ring that runs the other way.
			string ring = Fill.shift("ABCDEFGHIJ");
			string twice = ring + ring;
			Assert.True(twice.Contains("ABCDEFGHIJ") || new string(twice.Reverse().ToArray()).Contains("ABCDEFGHIJ"), ring);
		}
	}
}

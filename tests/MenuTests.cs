/*
 * Checks the main menu from a fresh start: the first-run tutorial pulse and the input lock during
 * the intro, releasing a tap off a button, the Face to Face, Online and Timed paths into their
 * scenes, and the back buttons and Escape key that close pages. The game settings are read from
 * the GameManager on the "Manager" object that survives scene loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Looked up anew on each use, so it always finds the Manager in the current scene.
	/// </summary>
	static GameManager Manager => GameObject.Find("Manager").GetComponent<GameManager>();

	[Fact]
	public void FirstRunPulsesTheTutorialAndLocksButtonsUntilTheIntroEnds()
	{
		Session game = Play.Start();
		Assert.Contains("Tutorial (pulsing)", game.Run("show"));
		// A tap 0.5 s after start comes before the intro ends and is ignored. The same tap after a
		// further 1.5 s opens the Face to Face slides.
		Assert.DoesNotContain("Essentials shows", game.Run("tap Face to Face", "wait 0.5", "show"));
		Assert.Contains("Essentials shows: Face to face", game.Run("wait 1.5", "tap Face to Face", "wait 0.5", "show"));

		Assert.Empty(Debug.errors);
		// Begin runs the program again on the same data folder, so the first run is over and the
		// tutorial button stops pulsing.
		game.Begin();
		Assert.DoesNotContain("pulsing", game.Run("show"));
	}

	[Fact]
	public void ReleasingOffAButtonDoesNothing()
	{
		Session game = Play.Start();
		// The press starts on one button and is released on another, so neither one acts.
		Assert.DoesNotContain("Essentials shows", game.Run("wait 2", "swipe Face to Face Single Player", "wait 0.5", "show"));
	}

	[Fact]
	public void FaceToFaceSlidesLeadToTheLevelsAndLevelTwoSetsThePointsGoal()
	{
		Session game = Play.Start();
		game.Run("wait 2", "tap Face to Face", "wait 0.5", "tap Continue", "tap Continue", "tap Continue", "wait 0.5");
		Assert.Contains("buttons: Level One, Level Two, Level Three, Level Back", game.Run("show"));
		game.Run("tap Level Two", "wait 2");
		Assert.Equal(1, Application.loadedLevel);
		// Level Two gives pointsLevel 1, turns points on and sets a goal of 350.
		Assert.Equal((1, true, 350), (Manager.pointsLevel, Manager.usePoints, Manager.pointGoal));
		// The slides were already seen, so this second visit goes straight to the level buttons.
		game.Run("tap MenuButton", "wait 0.5", "tap Main Menu", "wait 2", "tap Face to Face", "wait 0.5");
		Assert.Contains("Level One", game.Run("show"));
	}

	[Fact]
	public void OnlineNeedsTheNetworkThenShowsItsSlidesMenuAndSettings()
	{
		Session game = Play.Start();
		// With the network off, the Online button fades and a tap on it opens nothing.
		string offline = game.Run("net off", "wait 3", "tap Online", "wait 0.5", "show");
		Assert.Contains("Online (faded)", offline);
		Assert.DoesNotContain("Essentials shows", offline);
		game.Run("net on", "tap Online", "wait 0.5", "tap Continue", "tap Continue", "wait 1");
		Assert.Contains("buttons: New Online Game, Online Back", game.Run("show"));
		game.Run("tap New Online Game", "wait 1", "tap Level One", "wait 2");
		Assert.Equal(3, Application.loadedLevel);
		// A new online game loads scene 3 with the Manager's newGame flag set.
		Assert.True(Manager.newGame);
	}

	[Fact]
	public void TimedSettingsChooseTheDictionaryAndLevel()
	{
		Session game = Play.Start();
		// After one Continue slide, choosing the Unabridged dictionary loads scene 7.
		game.Run("wait 2", "tap Timed", "wait 0.5", "tap Continue", "wait 0.5", "tap Unabridged", "wait 2");
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(2, GameManager.timeLevel);
		GenerateSwirl generator = GameObject.Find("Manager").GetComponent<GenerateSwirl>();
		// Unabridged sets both the generator's dictionary and its level to 2, and the static
		// timeLevel to 2 as well.
		Assert.Equal((2, 2), (generator.dictionary, generator.level));
	}

	[Fact]
	public void BackAndEscapeCloseTheirPages()
	{
		Session game = Play.Start();
		game.Run("wait 2", "tap Tutorial", "wait 0.5");
		Assert.Contains("Face to Face Tutorial, Timed Tutorial, Tutorial Back", game.Run("show"));
		// Escape closes the tutorial page. The show output then begins with the scene line, title
		// and first menu button.
		Assert.StartsWith("scene 4 MainMenu3\nTitle: WORDS ROUND\nbuttons: Face to Face", game.Run("key escape", "wait 0.5", "show"));
		game.Run("tap Credits", "wait 1");
		Assert.Contains("buttons: Credits Back", game.Run("show"));
		Assert.Contains("buttons: Face to Face", game.Run("tap Credits Back", "wait 1", "show"));
		game.Run("tap Tutorial", "wait 0.5", "tap Timed Tutorial", "wait 2");
		// Timed Tutorial loads scene 8.
		Assert.Equal(8, Application.loadedLevel);
	}
}

/*
 * Checks that a fresh start keeps the Manager object, lands on MainMenu3 with its buttons and logs
 * no errors.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootSceneKeepsTheManagerAndReachesTheMainMenu()
	{
		Session game = Play.Start();
		string screen = game.Run("show");
		Assert.Equal("MainMenu3", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Manager"));
		Assert.Contains("buttons: Face to Face, Single Player, Online, Timed, Tutorial (pulsing), Credits", screen);
		Assert.Empty(Debug.errors);
	}
}

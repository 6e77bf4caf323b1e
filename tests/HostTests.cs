/*
 * Plays the host's example script with UMStats.Lang reset to 0, then checks that a language button
 * is drawn before New Game and that the Game level gets loaded.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The start: the host plays its example, the main menu.</summary>
public class HostTests
{
	[Fact]
	public void ExampleAsksTheLanguageThenShowsTheMenuAndStartsANewGame()
	{
		UMStats.Lang = 0;
		string output = ScenePlayer.Run(File.ReadAllText(Path.Combine(Root(), "host", "example.txt")));
		int asked = output.IndexOf("button \"English\""), menu = output.IndexOf("button \"New Game\"");
		Assert.True(asked >= 0 && menu > asked, output);
		Assert.Contains("Application.loadedLevelName = Game", output);
	}

	/// <summary>
	/// Climbs from the working directory to the first folder that holds README.md.
	/// </summary>
	internal static string Root()
	{
		var dir = Directory.GetCurrentDirectory();
		while (!File.Exists(Path.Combine(dir, "README.md"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}
}

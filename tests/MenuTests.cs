/*
 * Runs the "Main Menu" and "GameOver" scenes through the Play helpers and checks their GUI. Click
 * hits what the last frame drew with a given text, Type fills the name field, and the asserts read
 * drawn rects, fade alpha, PlayerPrefs, quality and audio settings, and which level is loaded. The
 * tests cover fades, the name prompt and its refusals, the "clear scores" command, the high-score
 * table, options, credits, and the move into the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuFadesInWithItsImagePromptFieldAndButtons()
	{
		// The GUI matrix scales the 1368 x 768 layout to the screen, so the image fills it.
		Screen.SetResolution(1920, 1080, false);
		Load("Main Menu");
		Assert.Equal(new Rect(0, 0, 1368, 768), Drawn("menuImage").rect);
		// The menu starts fully covered by the white overlay.
		Assert.Equal(1, Drawn("white").color.a);
		foreach (string text in new[] { "menuImage", "Enter Name Here", "Play", "Hi-scores", "Options", "Credits" })
			Assert.Contains(Host.Drawn, drawn => drawn.text == text);
		// Of 30 typed characters the field keeps 25.
		Host.Type(new string('n', 30));
		Host.Step();
		Assert.Equal(25, Host.Drawn.Single(drawn => drawn.kind == "TextField").text.Length);
		// Three seconds later the overlay is no longer drawn.
		Host.Run(3);
		Assert.DoesNotContain(Host.Drawn, drawn => drawn.text == "white");
	}

	[Fact]
	public void PlayStoresTheNameAndFadesIntoTheGame()
	{
		Load("Main Menu");
		Host.Type("Alice");
		Host.Step();
		Click("Play");
		Assert.Equal("Alice", PlayerPrefs.GetString("CurrentPlayerName"));
		// Play also stores a music volume alongside the name.
		Assert.True(PlayerPrefs.HasKey("Music Volume"));
		Host.Run(0.5f);
		// Half a second into the one-second fade the overlay is part opaque; after the full second
		// the game is loaded.
		Assert.InRange(Drawn("white").color.a, 0.4f, 0.7f);
		Host.Run(0.5f);
		Assert.Equal("Game", Level);
	}

	[Fact]
	public void PlayRefusesTheEmptyNameThePromptAndTheClearScoresSpellings()
	{
		foreach (string name in new[] { "", "Please enter a name", "Clear Scores", "clear scores", "Clear scores" })
		{
			Load("Main Menu");
			Host.Type(name);
			Host.Step();
			Click("Play");
			// Any capitalisation of "clear scores" empties the field; every other refused name
			// brings back the prompt text.
			Assert.Equal(name.ToLower() == "clear scores" ? "" : "Please enter a name", Host.Drawn.Single(drawn => drawn.kind == "TextField").text);
			Host.Run(1.2f);
			Assert.Equal("Main Menu", Level);
			Assert.False(PlayerPrefs.HasKey("CurrentPlayerName"));
		}
	}

	[Fact]
	public void ClearScoresDeletesEveryKey()
	{
		Load("Main Menu");
		PlayerPrefs.SetString("CurrentPlayerName", "Alice");
		Host.Type("Clear Scores");
		Host.Step();
		Click("Play");
		// Clearing removes the scores and the stored name too.
		Assert.False(PlayerPrefs.HasKey("0HighScore"));
		Assert.False(PlayerPrefs.HasKey("CurrentPlayerName"));
	}

	[Fact]
	public void HiScoresShowFiveRowsAndFillTheMissingOnes()
	{
		PlayerPrefs.SetInt("0HighScore", 500);
		PlayerPrefs.SetString("0HighScoreName", "Bob");
		Load("Main Menu");
		Click("Hi-scores");
		// Scores are drawn at x 620, y 250, and their names 30 above, 700 wide.
		Assert.Equal(new Rect(620, 250, 100, 50), Drawn("500").rect);
		Assert.Equal(new Rect(620, 220, 700, 50), Drawn("Bob").rect);
		// The four empty rows are shown as "No Score" and written back to PlayerPrefs.
		Assert.Equal(4, Host.Drawn.Count(drawn => drawn.text == "No Score"));
		Assert.Equal("No Score", PlayerPrefs.GetString("4HighScoreName"));
		Click("Back");
		Assert.Contains(Host.Drawn, drawn => drawn.text == "Play");
	}

	[Fact]
	public void OptionsSetQualityVolumesAndTheGamesMusic()
	{
		Load("Main Menu");
		Click("Options");
		Click(">");
		// This click on the options screen, after two frames, sets quality level 1 with
		// antiAliasing at 2.
		Host.Click(205, 195);
		Host.Step();
		Host.Step();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(2, QualitySettings.antiAliasing);
		Host.Click(665, 160);
		Host.Step();
		Host.Click(640, 310);
		Host.Step();
		Host.Step();
		// These two clicks set the listener volume to 0.5 and the music volume to 0.25, shown as
		// "50" and "25".
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Contains(Host.Drawn, drawn => drawn.text == "50");
		Assert.Contains(Host.Drawn, drawn => drawn.text == "25");
		Click("Back");
		Host.Type("Alice");
		Host.Step();
		Click("Play");
		Host.Run(1);
		// The music volume chosen in the menu reaches the game's music.
		Assert.Equal(0.25f, Logic.music.volume);
	}

	[Fact]
	public void AntiAliasingStepsThroughZeroTwoFourEightAndStopsAtTheEnds()
	{
		Load("Main Menu");
		Click("Options");
		// "<" gives 0, then ">" steps 2, 4, 8; another ">" stays at 8 and "<" returns to 4.
		foreach ((string button, int level) in new[] { ("<", 0), (">", 2), (">", 4), (">", 8), (">", 8), ("<", 4) })
		{
			Click(button);
			Assert.Equal(level, QualitySettings.antiAliasing);
		}
	}

	[Fact]
	public void CreditsShowTheirTextAtTheTopUntilBack()
	{
		Load("Main Menu");
		GUIText credits = GameObject.Find("Credits").GetComponent<GUIText>();
		Assert.False(credits.enabled);
		Click("Credits");
		Assert.True(credits.enabled);
		Assert.Contains("Created by", credits.text);
		// Credits sit at the top centre in viewport units.
		Assert.Equal(new Vector3(0.5f, 0.9f, 0), credits.transform.position);
		Click("Back");
		Assert.False(credits.enabled);
	}

	[Fact]
	public void TransitionFadesOutAndLoadsTheGame()
	{
		Load("Main Menu");
		Host.Broadcast("Transition");
		// The fade takes about three seconds: the level is unchanged at 2.9 s and is "Game" by 3.1
		// s.
		Host.Run(2.9f);
		Assert.Equal("Main Menu", Level);
		Host.Run(0.2f);
		Assert.Equal("Game", Level);
	}

	[Fact]
	public void GameOverShowsTheTableAndReturnsToTheMenu()
	{
		PlayerPrefs.SetInt("0HighScore", 42);
		PlayerPrefs.SetString("0HighScoreName", "Alice");
		Screen.SetResolution(1920, 1080, false);
		Load("GameOver");
		Assert.Equal(1, Drawn("white").color.a);
		Assert.Equal(new Rect(0, 0, 1368, 768), Drawn("gameOverImage").rect);
		// On this screen scores and names are drawn at x 150 instead of the menu's 620.
		Assert.Equal(new Rect(150, 250, 100, 50), Drawn("42").rect);
		Assert.Equal(new Rect(150, 220, 700, 50), Drawn("Alice").rect);
		Click("Return to Main Menu");
		Host.Run(1);
		Assert.Equal("Main Menu", Level);
	}
}

/*
 * Drives the menu scenes through Session as a user would. Each test starts a session, issues tap
 * commands, and then checks the printed output, the PlayerPrefs values, which objects render and
 * which scene is loaded. PlayerPrefs and the PLAY_GAMES_ACCOUNT variable are shared between tests,
 * which run one at a time, so a test that changes the variable must restore it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuWritesDefaultsStartsMusicAndOpensEachMenu()
	{
		string start = Session.Start();
		Assert.Contains("Play Games: active", start);
		Assert.Contains("AdBuddiz: ads cached", start);
		Assert.Contains("music theme starts", start);
		// With flags of 0 or 1, the bitwise AND is 1 only when all three are on.
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial") & PlayerPrefs.GetInt("Music") & PlayerPrefs.GetInt("SFX"));
		Assert.Equal("None", PlayerPrefs.GetString("GameMode"));
		// Sign-in fails with no account: the button shows, and a tap tries again.
		Assert.True(Session.Shown("signInButton"));
		Assert.Contains("sign-in failed", Session.Do("tap signInButton"));
		// Each scene load prints a line starting with "scene ", so the next step keeps those lines
		// and cuts the six-character prefix to get the visit order.
		string visits = Session.Do("tap newGame", "tap backButton", "tap score", "tap backButton", "tap options", "tap backButton", "tap credits");
		Assert.Equal(new[] { "NewGame", "MainMenu", "ScoreMenu", "MainMenu", "Options", "MainMenu", "Credits" },
			visits.Split('\n').Where(l => l.StartsWith("scene ")).Select(l => l.Substring(6)));
	}

	[Fact]
	public void SignedInTheSignInButtonStaysHidden()
	{
		// An account in this variable lets sign-in succeed.
		Environment.SetEnvironmentVariable("PLAY_GAMES_ACCOUNT", "ann");
		try
		{
			Assert.Contains("signed in as ann", Session.Start());
			Assert.False(Session.Shown("signInButton"));
		}
		finally
		{
			// Cleared in finally so that later tests start signed out even if an assertion fails.
			Environment.SetEnvironmentVariable("PLAY_GAMES_ACCOUNT", null);
		}
	}

	[Fact]
	public void EasyWithTutorialShowsThreePagesAndTheCheckboxSwitchesTheSetting()
	{
		Session.Start();
		// Tutorial is on by default, so choosing easy shows the tutorial pages instead of loading
		// the game.
		Session.Do("tap newGame", "tap easyButton");
		Assert.Equal("LEADERBOARD_ID_EASY", PlayerPrefs.GetString("GameMode"));
		Assert.True(Session.Shown("tutorial1"));
		Assert.False(Session.Shown("easyButton"));
		Session.Do("tap tutorial1");
		Assert.True(Session.Shown("tutorial2"));
		Session.Do("tap tutorial2");
		Assert.True(Session.Shown("tutorial3") && Session.Shown("checkbox") && Session.Shown("checkmark"));
		Session.Do("tap checkbox");
		Assert.False(Session.Shown("checkmark"));
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
		Session.Do("tap checkbox");
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		// The scene stays NewGame until the last tutorial page is tapped.
		Assert.Equal("NewGame", Application.loadedLevelName);
		Session.Do("tap tutorial3");
		Assert.Equal("EasyGame", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("normalButton", "LEADERBOARD_ID_NORMAL", "MedGame")]
	[InlineData("hardButton", "LEADERBOARD_ID_HARD", "HardGame")]
	public void WithTutorialOffADifficultyLoadsItsGameAtOnce(string button, string board, string scene)
	{
		Session.Start();
		// Tapping tutorialButton turns the default-on tutorial off, so picking a difficulty loads
		// its scene straight away.
		Session.Do("tap options", "tap tutorialButton", "tap backButton", "tap newGame", "tap " + button);
		Assert.Equal(board, PlayerPrefs.GetString("GameMode"));
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void OptionsSwitchTheSettingsAndTheMusicAtOnce()
	{
		Session.Start();
		Session.Do("tap options");
		Assert.True(Session.Shown("tutorialCheck") && Session.Shown("musicCheck") && Session.Shown("sfxCheck"));
		Assert.Contains("music theme stops", Session.Do("tap musicButton"));
		Assert.Contains("music theme starts", Session.Do("tap musicButton"));
		Session.Do("tap tutorialButton", "tap sfxButton");
		Assert.False(Session.Shown("tutorialCheck") || Session.Shown("sfxCheck"));
		// The bitwise OR is 0 only when both settings are off.
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial") | PlayerPrefs.GetInt("SFX"));
		// The main menu keeps the new settings and the options open with them.
		Session.Do("tap backButton", "tap options");
		Assert.False(Session.Shown("tutorialCheck"));
		// musicButton was tapped twice, so music is back on and its check still shows.
		Assert.True(Session.Shown("musicCheck"));
	}

	[Fact]
	public void CreditsGoBack()
	{
		Session.Start();
		Assert.Contains("scene MainMenu", Session.Do("tap credits", "tap backButton"));
	}

	[Fact]
	public void ScoresOpenTheLeaderboardAndAchievementScreens()
	{
		Session.Start();
		Session.Do("tap score");
		// When signed out, localButton and onlineButton each print a not-signed-in line instead of
		// opening their screen.
		Assert.Contains("Play Games leaderboards: not signed in", Session.Do("tap localButton"));
		Assert.Contains("Play Games achievements: not signed in", Session.Do("tap onlineButton"));
		Assert.Contains("scene MainMenu", Session.Do("tap backButton"));
	}

	[Fact]
	public void OneMusicObjectPlaysOnAcrossScenes()
	{
		Session.Start();
		MusicManager music = MusicManager.Instance;
		string visits = Session.Do("tap options", "tap backButton", "tap newGame", "tap backButton");
		// No music start or stop line across these scene changes shows that the theme keeps
		// playing. Same and Single confirm that one Music object survives.
		Assert.DoesNotContain("music", visits);
		Assert.Same(music, MusicManager.Instance);
		Assert.Single(Player.objects, o => o.name == "Music");
	}

	[Fact]
	public void EachButtonShowsItsOwnSheetCell()
	{
		Session.Start();
		Vector2[] uv = Program.Find("score").GetComponent<MeshFilter>().mesh.uv;
		// The score button's cell spans x 0.25 to 0.5 and y 0.75 to 1.
		Assert.Equal(new[] { 0.25f, 0.75f, 0.5f, 1f }, new[] { uv[0].x, uv[0].y, uv[3].x, uv[3].y });
		string[] names = { "newGame", "score", "options", "credits", "signInButton" };
		// Five distinct first corners mean that no two of these buttons share a sheet cell.
		Assert.Equal(5, names.Select(n => Program.Find(n).GetComponent<MeshFilter>().mesh.uv[0]).Distinct().Count());
	}
}

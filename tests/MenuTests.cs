/*
 * Checks the menu: the best score read back from prefs, the sound setting, the Play Games buttons
 * and the move between menu and game scenes. Best writes prefs text in the saved form so a case
 * can start with a chosen best and hash. SoundSettingIsKeptAcrossStarts also runs Host.Main twice
 * on its session's prefs file with scripted console input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// A best score as the game saves it, with the hash that guards it.
	public static string Best(int best, int hashOf)
	{
		// hashOf is given apart from best, so a test can write a hash made for another score.
		return "best " + best + "\nhash " + ("QywqoovoLo" + (hashOf * 7 + 3) + "9ncA1qVjud").GetHashCode() + "\nnotNewPlayer 1";
	}

	[Fact]
	public void BestScoreIsShownOnlyWhenItsHashFits()
	{
		using (Session session = new Session(Best(120, 120)))
		{
			Assert.Contains("best: BEST : 120", session.Do());
		}
		// With the hash made for 120, a best of 121 is refused and 0 is shown.
		using (Session session = new Session(Best(121, 120)))
		{
			Assert.Contains("best: BEST : 0", session.Do());
		}
	}

	[Fact]
	public void SoundSettingIsKeptAcrossStarts()
	{
		using (Session session = new Session())
		{
			// The first run reads sound and then quit; the second, with no input, reads the
			// setting back from the same file.
			Console.SetIn(new StringReader("sound\nquit\n"));
			Host.Main(new[] { session.prefs });
			// Do with no commands only clears what the first run printed.
			session.Do();
			Console.SetIn(new StringReader(""));
			Host.Main(new[] { session.prefs });
			Assert.Contains("sound state: SOUND OFF", session.Do());
		}
	}

	[Fact]
	public void PlayGamesSignsInAndOpensLeaderboardAndAchievements()
	{
		using (Session session = new Session())
		{
			Assert.True(Social.localUser.authenticated);
			// leaderboard is refused until the games panel is opened.
			Assert.Contains("leaderboard can't be pressed now", session.Do("leaderboard"));
			Assert.Contains("[leaderboard] [achievements]", session.Do("games"));
			Assert.Contains("play games: leaderboard YOUR_LEADERBOARD_ID: best", session.Do("leaderboard"));
			Assert.Contains("play games: achievements:", session.Do("achievements"));
		}
	}

	[Fact]
	public void MenuToGameAndBack()
	{
		using (Session session = new Session())
		{
			Assert.Contains("== PlayingUI", session.Do("play"));
			// loadedLevel is 1 in the game and 0 back at the menu.
			Assert.Equal(1, Application.loadedLevel);
			Assert.Contains("== MenuUI", session.Do("pause", "menu"));
			Assert.Equal(0, Application.loadedLevel);
		}
	}
}

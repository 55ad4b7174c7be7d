/*
 * Drives whole games through Session, which feeds text commands to the host and returns what was
 * printed since the last call, then checks that text and the live game objects found by name or
 * tag. Each test opens its own Session in a using block, so every case starts from a fresh prefs
 * file and the same seeded random generator. Tests that need no wolves call Session.NoWolves after
 * play, which cancels the wolf generator's scheduled Generate calls. Tagged sorts objects by
 * distance from x = 0, so index 0 is the one nearest the start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Only x matters to these checks.
	/// </summary>
	static float X(GameObject go) => go.transform.position.x;

	[Fact]
	public void TutorialOpensPausedOnTheFirstGameOnly()
	{
		// An empty prefs file lacks the notNewPlayer line that Session writes by default, so this
		// counts as a first game and play opens the tutorial.
		using (Session session = new Session(""))
		{
			// The title reads page index, last index and heading, and a timeScale of 0 shows the
			// game waits while the tutorial is open.
			Assert.Contains("title: 0 / 10 / WELCOME", session.Do("play"));
			Assert.Equal(0, Time.timeScale);
			Assert.Contains("picture: illustration_1", session.Do("next"));
			Assert.Contains("== PlayingUI", session.Do("close"));
			Assert.Equal(1, Time.timeScale);
			// Opened again from the pause screen, the tutorial starts over at page 0.
			Assert.Contains("title: 0 / 10", session.Do("pause", "tutorial"));
			// After going back to the menu and playing again, no tutorial opens.
			Assert.DoesNotContain("TutorialUI", session.Do("close", "pause", "menu", "play"));
		}
	}

	[Fact]
	public void TutorialStaysWithinItsPages()
	{
		using (Session session = new Session(""))
		{
			// back on page 0 stays at page 0.
			Assert.Contains("title: 0 / 10", session.Do("play", "back"));
			// Twelve presses from page 0 would pass the last index of 10, so the title must stop
			// at 10.
			string last = session.Do(Enumerable.Repeat("next", 12).ToArray());
			Assert.Contains("title: 10 / 10 / LET'S GO !", last);
			// Only the text after the last title is checked, since pages printed earlier in the
			// twelve steps do show pictures.
			Assert.DoesNotContain("picture", last.Substring(last.LastIndexOf("title")));
			// Five presses of back from the last page must reach a page with illustration_6.
			Assert.Contains("picture: illustration_6", session.Do("back", "back", "back", "back", "back"));
		}
	}

	[Fact]
	public void GroundGrowsAheadOfThePlayer()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.NoWolves();
			// Tagged would give 1 before -2 by distance, so the x values are sorted ascending
			// before comparing.
			Assert.Equal(new[] { -2f, 1f }, Session.Tagged("Fire").Select(X).OrderBy(x => x));
			session.Do("right 20");
			// After moving right, blocksRight must stay at least 13 past the player, and trees and
			// rocks must exist beyond x = 60.
			Assert.True(Session.Find<FloorGenerator>("Floor").blocksRight >= X(Session.Player) + 13);
			Assert.Contains(Session.Tagged("Tree"), t => X(t) > 60);
			Assert.Contains(Session.Tagged("Rock"), t => X(t) > 60);
		}
	}

	[Fact]
	public void WalkingTurnsThePlayerAndMovesTheBackground()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.NoWolves();
			string ahead = session.Do("right 2");
			// After right 2 the player is at 6.0 facing right; left 2 brings it back to 0.0 facing
			// left, while the background goes from 6.0 to -3.0 rather than back to 0.
			Assert.Contains("background 6.0", ahead);
			Assert.Contains("6.0 PLAYER>", ahead);
			string back = session.Do("left 2");
			Assert.Contains("0.0 PLAYER<", back);
			Assert.Contains("background -3.0", back);
		}
	}

	[Fact]
	public void CuttingWoodEmptiesTheTreeWhichGrowsBack()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.NoWolves();
			GameObject tree = Session.Tagged("Tree")[0];
			Ressources ressources = Session.Find<Ressources>("Ressources");
			// The player stands 1 unit left of the nearest tree, facing right toward it.
			session.Stand(X(tree) - 1, 1);
			session.Do("wait 5");
			// Partway through, wood is between 3 and 5; after 15 more it equals the tree's maxWood
			// and the tree shows its dead sprite.
			Assert.InRange(ressources.wood, 3, 5);
			session.Do("wait 15");
			Assert.Equal(tree.GetComponent<TreeBehaviour>().maxWood, ressources.wood);
			Assert.Equal("dead tree", tree.GetComponent<SpriteRenderer>().sprite.name);
			// A short step faces the player left, away from the tree, and after 30 the living
			// sprite is back.
			session.Do("left 0.02", "wait 30");
			Assert.Equal("tree", tree.GetComponent<SpriteRenderer>().sprite.name);
		}
	}

	[Fact]
	public void MiningIronEmptiesTheRock()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.NoWolves();
			GameObject rock = Session.Tagged("Rock")[0];
			// The player stands 1 unit right of the nearest rock, facing left toward it.
			session.Stand(X(rock) + 1, -1);
			session.Do("wait 12");
			Assert.Equal(rock.GetComponent<RockBehaviour>().maxIron, Session.Find<Ressources>("Ressources").iron);
			// An emptied rock leaves the Rock tag list, while an emptied tree stays.
			Assert.DoesNotContain(rock, Session.Tagged("Rock"));
		}
	}

	[Fact]
	public void CampfireHealsThePlayerNearIt()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.NoWolves();
			PlayerLife life = Session.Player.GetComponent<PlayerLife>();
			life.life = 50;
			// At x = 4 life stays 50; at x = -2, where a fire stands, it rises to 56 over the same
			// wait.
			session.Stand(4, 1);
			session.Do("wait 3");
			Assert.Equal(50, life.life);
			session.Stand(-2, 1);
			session.Do("wait 3");
			Assert.Equal(56, life.life);
		}
	}

	[Fact]
	public void WolvesComeFromTheEndsGrowStrongerAndBite()
	{
		using (Session session = new Session())
		{
			session.Do("play", "wait 5");
			// Wolves may come from either side, so the absolute x of the single wolf must lie
			// between 11.5 and 12.
			Assert.InRange(System.Math.Abs(X(Session.Tagged("Wolf").Single())), 11.5f, 12);
			session.Stand(4, 1);
			PlayerLife life = Session.Player.GetComponent<PlayerLife>();
			session.Do("wait 10");
			Assert.True(life.life < 100);
			// Life is raised so the player outlives 50 more, after which the generator delay must
			// be under 6 and some wolf must bite for more than 3.
			life.life = 100000;
			session.Do("wait 50");
			Assert.True(Session.Find<WolfGenerator>("WolfArmy").delay < 6);
			Assert.Contains(Session.Tagged("Wolf"), w => w.GetComponent<WolfBehaviourScript>().damage > 3);
		}
	}

	[Fact]
	public void SwordKillsAWolfWhoseCorpseCountsAndLeavesMeat()
	{
		using (Session session = new Session())
		{
			session.Do("play", "wait 13");
			GameObject wolf = Session.Tagged("Wolf")[0];
			// A short step turns the player toward the side the nearest wolf is on.
			session.Do(X(wolf) < 0 ? "left 0.02" : "right 0.02");
			// Attacks repeat at most ten times and stop as soon as the wolf leaves the Wolf tag
			// list.
			for (int i = 0; i < 10 && Session.Tagged("Wolf").Contains(wolf); i++)
			{
				session.Do("attack");
			}
			Assert.Equal(1, Session.Find<Score>("Score").wolfKilled);
			// The kill gives one food and leaves no object named meat in the scene.
			Assert.Equal(1, Session.Find<Ressources>("Ressources").food);
			Assert.Null(GameObject.Find("meat"));
		}
	}

	[Fact]
	public void BuildingCostsItsPrice()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.NoWolves();
			Ressources ressources = Session.Find<Ressources>("Ressources");
			// The stock equals the price of one of each of the four items, so after buying all of
			// them the sum must be 0.
			ressources.wood = 22;
			ressources.iron = 9;
			ressources.food = 5;
			Session.Player.GetComponent<PlayerLife>().life = 50;
			// Brackets mark a button that can be pressed and parentheses one that can't; once
			// everything is spent, all four show parentheses.
			Assert.Contains("[campfire] [wall] [spikes] [meal]", session.Do("build"));
			Assert.Contains("(campfire) (wall) (spikes) (meal)", session.Do("campfire", "wall", "spikes", "meal"));
			Assert.Equal(0, ressources.wood + ressources.iron + ressources.food);
			// meal raises life from 50 to 80.
			Assert.Equal(80, Session.Player.GetComponent<PlayerLife>().life);
			// Only the three placed items become children of Traps, in the order built.
			Assert.Equal(new[] { "campfire", "wall", "spikes" }, GameObject.Find("Traps").transform.Cast<Transform>().Select(t => t.gameObject.name));
		}
	}

	[Fact]
	public void WallHoldsAndHurtsWolvesTillItBreaksAndSpikesWearOut()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Ressources ressources = Session.Find<Ressources>("Ressources");
			ressources.wood = 12;
			ressources.iron = 9;
			Session.Player.GetComponent<PlayerLife>().life = 100000;
			// The wall is built facing right; the player then turns left and lays spikes.
			session.Do("build", "wall", "close", "left 0.02", "build", "spikes", "close");
			// After 12 a wolf is held at 1.7 just past the wall at 1.0, both with health between 1
			// and 9 of 10.
			Assert.Matches(@"1\.0 wall [1-9]/10 \| 1\.7 wolf [1-9]/10", session.Do("wait 12"));
			// After 8 more the spikes at -0.6 have 2 uses left and a wolf is at 4 of 8.
			Assert.Matches(@"-0\.6 spikes uses 2 .* wolf 4/8", session.Do("wait 8"));
			// The wall is gone 8 later and the spikes 25 after that.
			Assert.DoesNotContain("wall", session.Do("wait 8"));
			Assert.DoesNotContain("spikes", session.Do("wait 25"));
		}
	}

	[Fact]
	public void WhatCantBePaidCantBePressed()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.NoWolves();
			Ressources ressources = Session.Find<Ressources>("Ressources");
			ressources.wood = 9;
			ressources.iron = 3;
			ressources.food = 4;
			// With 9 wood, 3 iron and 4 food only spikes can be paid.
			Assert.Contains("(campfire) (wall) [spikes] (meal)", session.Do("build"));
			Assert.Contains("wall can't be pressed now", session.Do("wall"));
			ressources.wood = 10;
			ressources.food = 5;
			// Adding 1 wood and 1 food opens campfire and meal, but wall stays shut.
			Assert.Contains("[campfire] (wall) [spikes] [meal]", session.Do("close", "build"));
			ressources.wood = 5;
			ressources.iron = 5;
			// With 5 wood and 5 iron the sword, at 3 wood and 7 iron, and the fire, at 6 wood and
			// 4 iron, can't be paid.
			Assert.Contains("(sword) [axe] [pickaxe] (fire)", session.Do("close", "upgrade"));
			Assert.Contains("sword can't be pressed now", session.Do("sword"));
			// A refused press spends nothing.
			Assert.Equal(5, ressources.iron);
		}
	}

	[Fact]
	public void UpgradesRaiseTheirPricesAndEffects()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.NoWolves();
			Ressources ressources = Session.Find<Ressources>("Ressources");
			ressources.wood = 100;
			ressources.iron = 100;
			Assert.Contains("sword wood: 3", session.Do("upgrade"));
			string upgraded = session.Do("sword", "axe", "pickaxe", "fire");
			Assert.Contains("sword wood: 4", upgraded);
			Assert.Contains("sword iron: 10", upgraded);
			Assert.Contains("sword next: 150 % damage", upgraded);
			Assert.Contains("fire next: 150 % max", upgraded);
			// Wood follows the press order: sword 3, axe 5, pickaxe 5, fire 6; the second sword,
			// at 4 wood, is pressed after this check.
			Assert.Equal(100 - 3 - 5 - 5 - 6, ressources.wood);
			Assert.Contains("sword wood: 7", session.Do("sword"));
			// Iron goes 7, 5, 5 and 4 for the first four presses and 10 for the second sword.
			Assert.Equal(100 - 7 - 5 - 5 - 4 - 10, ressources.iron);
			// Two sword levels give damage 6 and the sword_2 sprite; one fire level gives maxLife
			// 125, and one axe and one pickaxe level give cut and mine speeds of 0.8.
			Assert.Equal(6, Session.Player.GetComponent<PlayerAttack>().damage);
			Assert.Equal("sword_2", GameObject.Find("Sword").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(125, Session.Player.GetComponent<PlayerLife>().maxLife);
			Assert.Equal(0.8f, Session.Tagged("Tree")[0].GetComponent<TreeBehaviour>().cutSpeed, 3);
			Assert.Equal(0.8f, Session.Tagged("Rock")[0].GetComponent<RockBehaviour>().mineSpeed, 3);
		}
	}

	[Fact]
	public void EndScreenShowsTheGameAndSendsTheScores()
	{
		using (Session session = new Session())
		{
			// Wolves are left running here, and after 60 the end screen is up.
			string end = session.Do("play", "wait 60");
			Score score = Session.Find<Score>("Score");
			// Points are rebuilt from Score: 10 per whole second, 15 per wood and per iron, 60 per
			// wolf; the details show 0 / 0 / 0, so only time counts.
			int points = 10 * (int)score.gameTime + 15 * score.woodCollected + 15 * score.ironCollected + 60 * score.wolfKilled;
			Assert.Contains("== EndUI", end);
			Assert.Matches(@"details: 00:\d\d / 0 / 0 / 0", end);
			Assert.Contains("score: SCORE : " + points, end);
			Assert.Contains("best: BEST : " + points, end);
			Assert.Contains("play games: score " + points + " sent to YOUR_LEADERBOARD_ID", end);
			Assert.Contains("play games: YOUR_ACHIEVEMENT_ID_GAMES +1", end);
			// The new best must reach the prefs file and the menu.
			Assert.Contains("best " + points, File.ReadAllText(session.prefs));
			Assert.Contains("best: BEST : " + points, session.Do("menu"));
		}
	}

	[Fact]
	public void GameEndsOnceWhenLifeReachesZeroAndKeepsAnUnbeatenBest()
	{
		// A saved best of 10000 with a matching hash, which a game scoring nothing can't beat.
		using (Session session = new Session(MenuTests.Best(10000, 10000)))
		{
			session.Do("play");
			Session.NoWolves();
			Session.Player.GetComponent<PlayerLife>().life = 0;
			// Life 0 brings up the end screen within 0.2.
			Assert.Contains("best: BEST : 10000", session.Do("wait 0.2"));
			string later = session.Do("wait 2");
			// The newlines around each line ensure the score is exactly 0 and the best exactly
			// 10000, not longer numbers.
			Assert.Contains("\nscore: SCORE : 0\n", later);
			Assert.Contains("\nbest: BEST : 10000\n", later);
			// The prefs file keeps the old best.
			Assert.Contains("best 10000", File.ReadAllText(session.prefs));
		}
	}

	[Fact]
	public void RestartStartsANewGame()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			Session.Player.GetComponent<PlayerLife>().life = 0;
			session.Do("wait 1");
			string again = session.Do("restart");
			Assert.Contains("== PlayingUI", again);
			// restart brings back a player at 0.0 facing right with life 100, and time runs again.
			Assert.Contains("0.0 PLAYER> life 100", again);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void PauseResumeAndLeavingTheAppSwitchTheBanners()
	{
		using (Session session = new Session())
		{
			session.Do("play");
			string paused = session.Do("pause", "wait 2");
			// Pausing hides the bottom smart banner and shows the top classic one; resuming swaps
			// them back.
			Assert.Contains("ads: smart banner (Bottom) hidden\nads: classic banner (Top) shown", paused);
			Assert.Contains("== PauseUI", paused);
			string resumed = session.Do("resume", "wait 1");
			Assert.Contains("ads: smart banner (Bottom) shown\nads: classic banner (Top) hidden", resumed);
			// The clock reads one second after resuming, so the 2 spent paused don't count.
			Assert.Contains("time: 00 : 01", resumed);
			// background leaves the app, which opens the pause screen and stops time.
			Assert.Contains("== PauseUI", session.Do("background"));
			Assert.Equal(0, Time.timeScale);
		}
	}

	[Fact]
	public void SwordSoundPlaysJustAfterAnAttack()
	{
		using (Session session = new Session())
		{
			session.Do("play", "wait 1");
			// The sword sound is printed within 0.2 after the attack, not with it, and only once.
			Assert.DoesNotContain("sound: sword", session.Do("attack"));
			Assert.Contains("sound: sword", session.Do("wait 0.2"));
			Assert.DoesNotContain("sound: sword", session.Do("wait 1"));
		}
	}
}


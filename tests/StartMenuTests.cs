/*
 * Drives the start menu from level 0 through the Play harness and checks its visible effects:
 * music, road positions, score texts, the exit prompt, scene loading and ad log lines. Each test
 * calls Play.Start(0), sends string commands to Play.Do, then reads objects, texts and Engine
 * fields.
 */
using UnityEngine;
using Xunit;

public class StartMenuTests
{
	[Fact]
	public void TheMenuMusicPlaysAndTheRoadsScrollAndWrap()
	{
		Play.Start(0);
		Play.Do("frames 32");
		Assert.Equal(0, Engine.level);
		Assert.True(Play.Playing("Main_music"));
		Assert.Equal(140, Play.Find("M_Road_1").transform.position.z);
		Assert.Equal(295, Play.Find("M_Road_3").transform.position.z);
	}

	[Fact]
	public void ScoreShowsTheFiveBestAndTheLastScoreAndBackReturns()
	{
		Play.Start(0);
		GameConfig.checkTop(120);
		GameConfig.checkTop(80);
		Play.Do("click Score");
		Assert.Null(Play.Find("Play"));
		// Only two scores were recorded, so the third slot shows 0 and last holds the latest, 80.
		Assert.Equal(new[] { "120", "80", "0", "80" }, new[] { Play.Text("top1"), Play.Text("top2"), Play.Text("top3"), Play.Text("last") });
		Play.Do("click Back");
		Assert.NotNull(Play.Find("Play"));
		Assert.Null(Play.Find("top1"));
	}

	[Fact]
	public void ExitAsksFirstThenQuitOrRateQuits()
	{
		Play.Start(0);
		Play.Do("frames 1", "click Exit", "click Cancel");
		Assert.Null(Play.Find("Quit"));
		Play.Do("click Exit", "click Quit");
		Assert.True(Engine.quit);
		Assert.False(Play.Playing("Main_music"));
		// Starting again begins a fresh run, so the Rate button is tested on its own.
		Play.Start(0);
		Play.Do("click Exit", "click Rate");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PlayStopsTheMusicAndLoadsTheCarSelectAfterAFifthOfASecond()
	{
		Play.Start(0);
		Play.Do("frames 1", "click Play", "frames 10");
		Assert.False(Play.Playing("Main_music"));
		Assert.Equal(0, Engine.level);
		// Ten frames after the click the level is still 0; three more must bring it to 1.
		Play.Do("frames 3");
		Assert.Equal(1, Engine.level);
	}

	[Fact]
	public void AdsAreInitialisedShownOnRequestAndDestroyedOnEscape()
	{
		string log = Play.Output(() =>
		{
			Play.Start(0);
			Play.Do("gui Show game exit ad", "frames 1", "gui Show banner ad", "frames 1", "hold Escape", "frames 1");
		});
		// Matching is by substring, so each expected line must include its trailing newline.
		Assert.Contains("Ads: initialised\n", log);
		Assert.Contains("full-screen ad at gameexit\n", log);
		Assert.Contains("banner ad at position 6\n", log);
		Assert.Contains("Ads: destroyed\n", log);
		Assert.True(Engine.quit);
	}
}

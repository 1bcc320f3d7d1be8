using System;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuOpensWithTitleFirstPageAndLoopingMusic()
	{
		Do("wait 3");
		Assert.Equal(0.81f, Find("Chocli").transform.position.y, 2);
		foreach (string button in new[] { "start", "scores", "quit" })
			Assert.Equal(0f, Find(button).transform.position.x, 2);
		AudioSource music = Find("MenuController").GetComponent<MenuController>().menuSound;
		Assert.True(music.isPlaying && music.loop);
	}

	[Fact]
	public void StartShowsModePageAndMenuBringsFirstPageBack()
	{
		Do("wait 3", "tap 0 0.3", "wait 4");
		Assert.Equal(-1.25f, Find("start").transform.position.x, 2);
		foreach (string button in new[] { "kids", "classic", "advance", "menu" })
			Assert.Equal(0f, Find(button).transform.position.x, 2);
		Do("tap 0 -0.45", "wait 4");
		Assert.Equal(0f, Find("quit").transform.position.x, 2);
		Assert.Equal(1.25f, Find("menu").transform.position.x, 2);
	}

	[Theory]
	[InlineData("kids")]
	[InlineData("classic")]
	[InlineData("advance")]
	public void ModeButtonSlidesStartingPanelInThenLoadsItsScene(string mode)
	{
		Do("wait 3", "tap 0 0.3", "wait 4");
		Tap(Find(mode));
		Do("wait 2.5");
		Assert.Equal("levelScene", Application.loadedLevelName);
		Assert.True(Find("starting").transform.position.x < 0.2f);
		Do("wait 1");
		Assert.Equal(mode + "Scene", Application.loadedLevelName);
	}

	[Fact]
	public void ScoresSubmitsStoredHighScoresAndShowsBoards()
	{
		PlayerPrefs.SetInt("classic_hscore", 12);
		PlayerPrefs.SetInt("advance_hscore", 3);
		// The menu loaded again, as when a game ends: the boards still show once.
		Do("wait 0.1");
		Engine.LoadScene("levelScene");
		Do("wait 3", "tap 0 0", "wait 0.1");
		Assert.Contains("leaderboard_classic: 12", Output);
		Assert.Contains("leaderboard_kids: 0", Output);
		Assert.Contains("leaderboard_advance: 3", Output);
		Assert.Equal(2, Output.Split("Play Games: leaderboards").Length);
	}

	[Fact]
	public void ScoresWithNoScoresShowsBoardsWithoutSubmitting()
	{
		Do("wait 3", "tap 0 0", "wait 0.1");
		Assert.Contains("Play Games: leaderboards", Output);
		Assert.DoesNotContain("submitted", Output);
	}

	[Fact]
	public void ScoresOfflineWarnsOnce()
	{
		PlayerPrefs.SetInt("kids_hscore", 5);
		Do("wait 3", "offline", "tap 0 0", "wait 0.1", "online", "tap 0 0", "wait 0.1", "offline", "tap 0 0", "wait 0.1");
		Assert.Equal(2, Output.Split("Connectivity Failure").Length - 1);
		Assert.Contains("leaderboard_kids: 5", Output);
	}

	[Fact]
	public void QuitAsksForRatingWithTimePausedAndRatedStoresTheDate()
	{
		Do("wait 3", "tap 0 -0.3");
		Assert.Contains("Dialog: Rate Us", Output);
		Assert.Equal(0, Time.timeScale);
		Do("answer RATED");
		Assert.Equal(1, Time.timeScale);
		DateTime stored = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString", "0")));
		Assert.True((DateTime.Now - stored).TotalMinutes < 1);
		Assert.False(Engine.quitRequested);
	}

	[Theory]
	[InlineData("tap 0 -0.3")]
	[InlineData("key escape")]
	public void RemindOpensTheStorePageAndTheNextQuitQuits(string quit)
	{
		Do("wait 3", quit, "answer REMIND");
		Assert.Contains("Application: open market://details?id=com.weldavex.xmassmashing" + Environment.NewLine, Output);
		Assert.Equal(1, Time.timeScale);
		Do(quit);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void QuitWithinSevenDaysOfRatingQuitsAtOnce()
	{
		PlayerPrefs.SetString("sysString", DateTime.Now.AddDays(-2).ToBinary().ToString());
		Do("wait 3", "tap 0 -0.3");
		Assert.DoesNotContain("Dialog", Output);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void BackKeyInAGameAfterSevenDaysAsksAgainAndStoresTheDate()
	{
		PlayerPrefs.SetString("sysString", DateTime.Now.AddDays(-8).ToBinary().ToString());
		Open("kids");
		Do("key escape");
		Assert.Contains("Dialog: Rate Us", Output);
		Assert.Equal(0, Time.timeScale);
		DateTime stored = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString", "0")));
		Assert.True((DateTime.Now - stored).TotalMinutes < 1);
		Do("answer DECLINED");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Engine.quitRequested);
	}

	[Fact]
	public void FrameRateLabelShowsMeasuredRate()
	{
		Do("wait 1");
		Assert.Equal("60", Find("FPS").GetComponent<UILabel>().text);
	}
}

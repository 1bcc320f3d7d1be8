using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ClassicTests : Play
{
	[Fact]
	public void ClassicScoresASquashedAntAndEndsOnASquashedBee()
	{
		Open("classic");
		Assert.Equal(0.92f, Find("Header_Board").transform.position.y, 2);
		Squash(() => gv.score > 0, 10);
		Assert.Equal(1, gv.score);
		Assert.Equal("1", Sprite(Find("unitDIgit")));
		Squash(() => Living(true).Count > 0, 60);
		Tap(Living(true)[0]);
		int score = gv.score;
		Do("wait 2.3");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0f, Find("gameOverr").transform.position.x, 1);
		Assert.Equal(1.25f, Find("levelUp").transform.position.x);
		Assert.Equal("_" + score % 10, Sprite(Find("unitDIgitY")));
		Assert.Equal("_" + score % 10, Sprite(Find("unitDIgitH")));
		Do("wait 4.5");
		Assert.Equal("levelScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(score, PlayerPrefs.GetInt("classic_hscore", 0));
	}

	[Fact]
	public void AntsGettingThroughCostLivesUntilTheGameEnds()
	{
		Open("classic");
		WaitFor(() => gv.chances < 3, 30);
		Assert.Equal(gv.chances, new[] { "chance1", "chance2", "chance3" }.Count(c => Find(c) != null));
		Assert.Contains("Handheld: vibrate", Output);
		WaitFor(() => Application.loadedLevelName == "levelScene", 90);
	}

	[Fact]
	public void WavesFollowOneAnotherAndPhaseTwoEndsWithTheBigAntAndTheNextLevel()
	{
		Open("classic");
		Squash(() => gv.motion == 100, 200);
		Assert.Equal(15, Regex.Matches(Output, @"^Phase 1 _ Move \d+\r?$", RegexOptions.Multiline).Count);
		Assert.Equal(5, Regex.Matches(Output, @"^Phase 2 _ Move \d+\r?$", RegexOptions.Multiline).Count);
		Assert.Equal(1, gv.level);
		Squash(() => gv.level == 2, 20);
		Assert.Equal("2", Find("level").GetComponent<UILabel>().text);
		Assert.Equal(1, gv.phase);
	}

	[Theory]
	[InlineData(1, 5)]
	[InlineData(2, 8)]
	[InlineData(3, 11)]
	[InlineData(4, 14)]
	public void BigAntDiesOnTheTapThatItsLevelNeeds(int level, int taps)
	{
		GameObject bigAnt = BigAnt(level);
		// Lives enough for the small ants that the taps drop.
		gv.chances = 20;
		for (int i = 1; i < taps; i++)
			Tap(bigAnt);
		Assert.Equal(30, bigAnt.GetComponent<UISpriteAnimation>().framesPerSecond);
		Tap(bigAnt);
		Assert.Equal("_ants8_", Sprite(bigAnt));
		Assert.Equal(taps, gv.score);
		Do("wait 2.5");
		Assert.True(bigAnt == null);
	}

	[Fact]
	public void BigAntReachingTheBottomCostsALife()
	{
		GameObject bigAnt = BigAnt(4);
		WaitFor(() => bigAnt == null, 5);
		Assert.Equal(2, gv.chances);
	}

	[Fact]
	public void AntDroppedByTheBigAntBelowTheMiddleWalksDownBeforeItCostsALife()
	{
		GameObject bigAnt = BigAnt(1);
		WaitFor(() => bigAnt.transform.position.y < -0.1f, 10);
		var before = Engine.SceneObjects();
		for (int i = 0; i < 4 && Engine.SceneObjects().Except(before).Count() == 0; i++)
			Tap(bigAnt);
		GameObject ant = Engine.SceneObjects().Except(before).Single();
		Assert.NotNull(ant.GetComponent<antAndBeeController>());
		Do("wait 0.2");
		Assert.Equal(3, gv.chances);
		Assert.True(ant != null && ant.transform.position.y > -1.1f);
	}

	GameObject BigAnt(int level)
	{
		Engine.LoadScene("classicScene");
		Do("wait 0.1");
		gv.level = level;
		gv.phase = 2;
		GameObject bigAnt = (GameObject)Object.Instantiate(Find("mainController").GetComponent<mainController>().ant8, Vector3.zero, Quaternion.identity);
		Do("wait 0.1");
		WaitFor(() => bigAnt.transform.position.y < 0.9f, 3);
		return bigAnt;
	}

	[Fact]
	public void PauseStopsTheGameAndIgnoresTapsUntilPlay()
	{
		Open("classic");
		WaitFor(() => Living(false).Count > 0, 10);
		GameObject ant = Living(false)[0];
		Do("tap 0.5 0.92");
		Assert.Equal("Play", Sprite(Find("Header_PlayPause")));
		Assert.Equal(0, Time.timeScale);
		Vector3 at = ant.transform.position;
		Tap(ant);
		Do("wait 1");
		Assert.Equal(at, ant.transform.position);
		Assert.Equal(0, gv.score);
		Do("tap 0.5 0.92");
		Assert.Equal("Pause", Sprite(Find("Header_PlayPause")));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SwipeOnTheBackgroundSquashesTheAntsTheMarkerTouches()
	{
		Open("classic");
		WaitFor(() => Living(false).Any(a => a.transform.position.y < 0.4f) && Living(true).Count == 0, 20);
		GameObject ant = Living(false).First(a => a.transform.position.y < 0.4f);
		float x = ant.transform.position.x, y = ant.transform.position.y;
		Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag {0} {1} {0} {2}", x, y + 0.3f, y - 0.3f));
		Assert.Equal("_" + ant.GetComponent<UISpriteAnimation>().namePrefix, Sprite(ant));
		Assert.True(gv.score >= 1);
		Assert.Equal(2000f, Find("Sprite_Trans").transform.position.x);
	}

	[Fact]
	public void SquashedAntScoresOnceThoughTapPressAndMarkerAllReachIt()
	{
		Open("classic");
		WaitFor(() => Living(false).Any(a => Living(false).All(b => b == a || (b.transform.position - a.transform.position).magnitude > 0.3f)), 20);
		GameObject ant = Living(false).First(a => Living(false).All(b => b == a || (b.transform.position - a.transform.position).magnitude > 0.3f));
		Tap(ant);
		Tap(ant);
		Do("wait 0.5");
		Assert.Equal(1, gv.score);
	}
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ModesTests : Play
{
	[Fact]
	public void KidsScoresSquashedAntsAndEndsOnABee()
	{
		Open("kids");
		Squash(() => gv.score > 0, 10);
		Assert.Equal("1", Sprite(Find("unitDIgit")));
		Squash(() => Living(true).Count > 0, 60);
		int score = gv.score;
		Tap(Living(true)[0]);
		Assert.Equal(0, Time.timeScale);
		Do("wait 7");
		Assert.Equal("levelScene", Application.loadedLevelName);
		Assert.Equal(score, PlayerPrefs.GetInt("kids_hscore", 0));
	}

	[Fact]
	public void KidsLevelUpAfterThirtyAntsShowsAdThenBannerWithGamePaused()
	{
		Open("kids");
		var ants = new HashSet<GameObject>();
		Squash(() =>
		{
			ants.UnionWith(Engine.SceneObjects().Where(go => go.GetComponent<UISpriteAnimation>() != null && go.GetComponent<UISpriteAnimation>().namePrefix != "bee_"));
			return gv.level == 2;
		}, 120);
		Assert.Equal(30, ants.Count);
		Assert.Equal("2", Find("level").GetComponent<UILabel>().text);
		Do("wait 0.05");
		Assert.Contains("AdMob: an interstitial ad shows", Output);
		Assert.Equal(0, Time.timeScale);
		Do("wait 2.4");
		Assert.Equal(0f, Find("levelUp").transform.position.x, 2);
		Assert.Equal(0, Time.timeScale);
		Do("wait 2.6");
		Assert.Equal(-1.25f, Find("levelUp").transform.position.x, 2);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void KidsSpawningPausesWhileTheScreenIsFullThenGoesOn()
	{
		Open("kids");
		// Two ants squashed in one frame make one score update, so the controller still counts one
		// of them on screen; a few such pairs and some ants coming down fill its count.
		var seen = new HashSet<GameObject>();
		int pairs = 0;
		float lastNew = Time.realtimeSinceStartup;
		WaitFor(() =>
		{
			List<GameObject> ants = Living(false), bees = Living(true);
			if (Engine.SceneObjects().Count(go => go.GetComponent<UISpriteAnimation>() != null && seen.Add(go)) > 0)
				lastNew = Time.realtimeSinceStartup;
			GameObject a = ants.FirstOrDefault(x => ants.Any(y => Pair(x, y)));
			Vector3 mid = a == null ? Vector3.zero : (a.transform.position + ants.First(y => Pair(a, y)).transform.position) / 2;
			GameObject low = ants.FirstOrDefault(x => x.transform.position.y < -0.55f);
			if (a != null && pairs < 4 && bees.All(b => (b.transform.position - mid).magnitude > 0.2f))
			{
				int score = gv.score;
				Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", mid.x, mid.y));
				pairs += gv.score - score == 2 ? 1 : 0;
			}
			else if (low != null && bees.All(b => (b.transform.position - low.transform.position).magnitude > 0.12f))
				Tap(low);
			return ants.Count > 0 && Time.realtimeSinceStartup - lastNew > 2;
		}, 90);
		int before = gv.score;
		Squash(() => gv.score >= before + 10, 30);
	}

	/// <summary>
	/// Two ants side by side, so that a tap between them lands on neither but the swipe marker under
	/// the finger touches both.
	/// </summary>
	static bool Pair(GameObject a, GameObject b)
	{
		Vector3 d = b.transform.position - a.transform.position;
		return d.x > 0.11f && d.x < 0.16f && System.Math.Abs(d.y) < 0.03f;
	}

	[Fact]
	public void AdvanceCreaturesComeFromTheCircleToTheCentreAndLevelUpAfterFortyAnts()
	{
		Open("advance");
		WaitFor(() => Engine.SceneObjects().Any(go => go.name.StartsWith("ant") && go.transform.position != Vector3.zero), 2);
		GameObject first = Engine.SceneObjects().First(go => go.name.StartsWith("ant") && go.transform.position != Vector3.zero);
		Assert.InRange(first.transform.position.magnitude, 1.1f, 1.2001f);
		var ants = new HashSet<GameObject>();
		Squash(() =>
		{
			ants.UnionWith(Engine.SceneObjects().Where(go => go.GetComponent<UISpriteAnimation>() != null));
			return gv.level == 2;
		}, 120);
		Assert.Equal(40, ants.Count);
		Assert.True(gv.score >= 30);
		Do("wait 5");
		WaitFor(() => gv.chances < 3, 10);
		Assert.Contains("Handheld: vibrate", Output);
	}

	[Fact]
	public void BonusCaughtInPlayPaysItsAmount()
	{
		Open("kids");
		CatchBonus();
	}

	[Fact]
	public void GameEndingWhileABonusFallsLeavesBonusesToTheNextGame()
	{
		Open("kids");
		Squash(() => BonusFalling() && Living(true).Count > 0, 240);
		Tap(Living(true)[0]);
		Do("wait 7");
		Assert.Equal("levelScene", Application.loadedLevelName);
		Assert.True(gv.BonusOrChanceInProgress);
		Open("kids");
		CatchBonus();
	}

	/// <summary>
	/// A bonus item is on screen, placed by its Start and falling.
	/// </summary>
	static bool BonusFalling()
	{
		return Engine.SceneObjects().Any(go => go.name.StartsWith("LifeBonus") && go.transform.position.y < 0.7f && go.transform.position != Vector3.zero);
	}

	/// <summary>
	/// Squashes ants until the controller spawns a bonus item, then taps it; it pays and goes away.
	/// </summary>
	static void CatchBonus()
	{
		Squash(() => BonusFalling(), 240);
		GameObject bonus = Engine.SceneObjects().First(go => go.name.StartsWith("LifeBonus"));
		int score = gv.score, chances = gv.chances;
		Tap(bonus);
		Do("wait 0.1");
		Assert.True(gv.score > score || gv.chances > chances);
		Assert.False(gv.BonusOrChanceInProgress);
		Do("wait 2");
		Assert.True(bonus == null);
	}

	public static IEnumerable<object[]> Bonuses()
	{
		foreach (string scene in new[] { "classicScene", "advanceScene" })
		{
			yield return new object[] { scene, GV.LifeBonusType.FIVE, "b5", 5 };
			yield return new object[] { scene, GV.LifeBonusType.TEN, "b10", 10 };
			yield return new object[] { scene, GV.LifeBonusType.TWENTYFIVE, "b25", 25 };
			yield return new object[] { scene, GV.LifeBonusType.FIFTY, "b50", 50 };
			yield return new object[] { scene, GV.LifeBonusType.HUNDRED, "b100", 100 };
			yield return new object[] { scene, GV.LifeBonusType.LIFE, "live1", 0 };
		}
	}

	[Theory]
	[MemberData(nameof(Bonuses))]
	public void BonusPaysOnceOfEachKind(string scene, GV.LifeBonusType kind, string sprite, int points)
	{
		GameObject bonus = Bonus(scene, kind);
		Assert.Equal(sprite, Sprite(bonus));
		Vector3 at = bonus.transform.position;
		Tap(bonus);
		Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", at.x, at.y), "wait 0.5");
		Assert.Equal(points, gv.score);
		Assert.Equal(points == 0 ? 4 : 3, gv.chances);
	}

	[Fact]
	public void MissedBonusGoesAwayAndFreesTheNextOne()
	{
		GameObject bonus = Bonus("classicScene", GV.LifeBonusType.TEN);
		WaitFor(() => !gv.BonusOrChanceInProgress, 6);
		Assert.Equal(2000f, bonus.transform.position.x);
		Do("wait 2");
		Assert.True(bonus == null);
		Assert.Equal(0, gv.score);
	}

	[Fact]
	public void BonusPastLevelTenStillFallsOverTime()
	{
		Bonus("classicScene", GV.LifeBonusType.TEN, 11);
		Assert.True(gv.BonusOrChanceInProgress);
		WaitFor(() => !gv.BonusOrChanceInProgress, 1);
	}

	/// <summary>
	/// A bonus item of the kind, made as the scene's controller makes one, once it can be tapped.
	/// </summary>
	static GameObject Bonus(string scene, GV.LifeBonusType kind, int level = 1)
	{
		Engine.LoadScene(scene);
		Do("wait 0.1");
		gv.level = level;
		gv.cuurentLifeBonusType = kind;
		gv.BonusOrChanceInProgress = true;
		gv.__ax = 0.3f;
		gv.__ay = 0.5f;
		GameObject prefab = scene == "classicScene" ? Find("mainController").GetComponent<mainController>().LifeBonus : Find("AdvanceController").GetComponent<AdvanceController>().LifeBonus;
		GameObject bonus = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		Do("wait 0.1");
		WaitFor(() => bonus.transform.position.y < 0.7f, 3);
		return bonus;
	}

	[Theory]
	[InlineData("classic")]
	[InlineData("kids")]
	[InlineData("advance")]
	public void ScoreDigitsShowTheScoreAndTheHighScoreIsKeptPerMode(string mode)
	{
		Engine.LoadScene(mode + "Scene");
		Do("wait 0.1");
		string[] digits = { "thousandthDIgit", "hundredthDIgit", "tenthDIgit", "unitDIgit" };
		foreach (string shown in new[] { "0", "7", "45", "999", "1234", "7" })
		{
			gv.score = int.Parse(shown);
			gv.updateScore = true;
			Do("wait 0.02");
			string[] active = digits.Skip(4 - shown.Length).ToArray();
			Assert.All(digits.Except(active), d => Assert.Null(Find(d)));
			Assert.Equal(shown.Select(c => c.ToString()), active.Select(d => Sprite(Find(d))));
		}
		Assert.Equal(1234, PlayerPrefs.GetInt(mode + "_hscore", 0));
		Assert.Equal(0, PlayerPrefs.GetInt((mode == "kids" ? "classic" : "kids") + "_hscore", 0));
	}
}

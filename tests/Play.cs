using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh engine at the menu of the start's scenes, with a fixed seed, the
/// device online and the printed lines caught; the test then plays with the start's commands.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter();

	protected Play()
	{
		Engine.Reset();
		UnityEngine.Random.InitState(7);
		GooglePlayConnection.online = true;
		Console.SetOut(printed);
		Scenes.Register();
		Engine.LoadScene("levelScene");
	}

	public void Dispose() { Console.SetOut(console); }

	protected static GV gv { get { return Singleton<GV>.Instance; } }

	protected string Output { get { return printed.ToString(); } }

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Assert.True(Program.Play(command), command);
	}

	protected static void Tap(GameObject go)
	{
		Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", go.transform.position.x, go.transform.position.y));
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static string Sprite(GameObject go) { return go.GetComponent<UISprite>().spriteName; }

	/// <summary>
	/// From the menu: start, then the mode's button; the mode's scene is loaded and its intro over.
	/// </summary>
	protected static void Open(string mode)
	{
		Do("wait 3", "tap 0 0.3", "wait 4");
		Tap(Find(mode));
		Do("wait 7");
		Assert.Equal(mode + "Scene", Application.loadedLevelName);
	}

	/// <summary>
	/// The ants and bees that are not squashed, on screen below the height that the swipe marker
	/// reaches; one still at the origin has not been placed by its Start yet.
	/// </summary>
	protected static List<GameObject> Living(bool bees)
	{
		return Engine.SceneObjects().Where(go =>
		{
			UISpriteAnimation a = go.GetComponent<UISpriteAnimation>();
			Vector3 p = go.transform.position;
			return a != null && a.framesPerSecond != 0 && (a.namePrefix == "bee_") == bees && Math.Abs(p.x) < 0.55f && Math.Abs(p.y) < 0.74f && p != Vector3.zero;
		}).ToList();
	}

	/// <summary>
	/// Lets frames pass until the condition holds, for at most the given seconds of play.
	/// </summary>
	protected static void WaitFor(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++)
			Engine.Step();
		Assert.True(condition());
	}

	/// <summary>
	/// Taps the lowest living ant that has no bee near it, or waits a tenth of a second, until the
	/// condition holds.
	/// </summary>
	protected static void Squash(Func<bool> until, float seconds)
	{
		for (float end = Time.realtimeSinceStartup + seconds; Time.realtimeSinceStartup < end && !until();)
		{
			List<GameObject> bees = Living(true);
			GameObject ant = Living(false).OrderBy(a => a.transform.position.y).FirstOrDefault(a => bees.All(b => (b.transform.position - a.transform.position).magnitude > 0.12f));
			if (ant != null)
				Tap(ant);
			else
				Do("wait 0.1");
		}
		Assert.True(until());
	}
}

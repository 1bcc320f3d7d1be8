// The start: builds the scenes, opens the menu and plays the game by typed commands, one a line,
// until the input ends or the game quits. Stored settings last in playerprefs.txt.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		PlayerPrefs.UseFile("playerprefs.txt");
		Scenes.Register();
		// LoadScene only builds the menu. Its scripts' Start runs at the first Engine.Step, which
		// is the first command that advances a frame.
		Engine.LoadScene("levelScene");
		Console.WriteLine("Commands: look | tap X Y | drag X1 Y1 X2 Y2 | wait S | key escape | answer RATED|REMIND|DECLINED | offline | online");
		string line;
		// The loop ends when input runs out or when Application.Quit sets quitRequested.
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			if (!Play(line.Trim()))
				Console.WriteLine("? " + line.Trim() + " (not a command)");
		}
	}

	/// <summary>
	/// Carries out one command; false when the line is not one.
	/// </summary>
	public static bool Play(string line)
	{
		// Every word after the command is read as an invariant-culture float, and a word that
		// fails becomes NaN. Slot 0 stays 0.
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[w.Length];
		for (int i = 1; i < w.Length; i++)
			if (!float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]))
				n[i] = float.NaN;
		// A blank line counts as a command that does nothing.
		if (w.Length == 0)
			return true;
		// The key joins the name with the argument count, so "tap 10 20" becomes "tap/2". A wrong
		// count finds no case and returns false.
		switch (w[0] + "/" + (w.Length - 1))
		{
			case "look/0":
				Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
				foreach (GameObject go in Engine.SceneObjects())
				{
					UISprite sprite = go.GetComponent<UISprite>();
					UILabel label = go.GetComponent<UILabel>();
					string shown = sprite != null ? sprite.spriteName : label != null ? "\"" + label.text + "\"" : "";
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1:F2} {2:F2} {3}", go.name, go.transform.position.x, go.transform.position.y, shown));
				}
				return true;
			case "tap/2":
				// NaN carries through addition, so one bad argument makes the sum NaN.
				if (float.IsNaN(n[1] + n[2]))
					return false;
				UICamera.Press(UICamera.ScreenPoint(n[1], n[2]));
				// Press only queues the touch, and UICamera's Update delivers it during this Step.
				// The press and the release therefore land in separate frames.
				Engine.Step();
				UICamera.Release();
				Engine.Step();
				return true;
			case "drag/4":
				if (float.IsNaN(n[1] + n[2] + n[3] + n[4]))
					return false;
				UICamera.Press(UICamera.ScreenPoint(n[1], n[2]));
				Engine.Step();
				for (int i = 1; i <= 10; i++)
				{
					// Each of the ten steps moves i/10 of the way. From x 0 to 1, the path goes
					// 0.1, 0.2 and so on up to 1.0.
					UICamera.Drag(UICamera.ScreenPoint(n[1] + (n[3] - n[1]) * i / 10, n[2] + (n[4] - n[2]) * i / 10));
					Engine.Step();
				}
				UICamera.Release();
				Engine.Step();
				return true;
			case "wait/1":
				if (float.IsNaN(n[1]))
					return false;
				// Run rounds the seconds to 1/60 frames, so "wait 0.5" runs 30 Steps.
				Engine.Run(n[1]);
				return true;
			case "key/1":
				if (w[1] != "escape")
					return false;
				// The key stays held only for this Step, which clears it.
				Engine.HoldKey(KeyCode.Escape);
				Engine.Step();
				return true;
			case "answer/1":
				AndroidDialogResult answer;
				if (!Enum.TryParse(w[1], out answer) || AndroidRateUsPopUp.current == null)
					return false;
				AndroidRateUsPopUp.current.Answer(answer);
				Engine.Step();
				return true;
			case "offline/0":
			case "online/0":
				GooglePlayConnection.online = w[0] == "online";
				return true;
		}
		return false;
	}
}

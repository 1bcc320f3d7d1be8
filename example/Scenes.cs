// The host's part that the engine's scene files would play: builds the game's four scenes, sets
// the scripts' fields as the inspector would, and registers the scenes with the engine stand-in.
// Art is a blank placeholder: a sprite name only.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("levelScene", Menu);
		Engine.RegisterScene("classicScene", Classic);
		Engine.RegisterScene("kidsScene", Kids);
		Engine.RegisterScene("advanceScene", Advance);
	}

	// Each scene starts with what all scenes have, so that the camera's touches reach the scripts
	// before their Update in the same frame.
	static void Menu()
	{
		Common();
		MenuController menu = new GameObject("MenuController").AddComponent<MenuController>();
		menu.Chocli = Sprite(new GameObject("Chocli"), 0, 1.3f, "Chocli", 1);
		// The first page waits off screen on the left, the mode page and the starting panel on the right.
		menu.start = Button<Startt>("start", -1.25f, 0.3f);
		menu.scores = Button<Scores>("scores", -1.25f, 0);
		menu.quit = Button<Quit>("quit", -1.25f, -0.3f);
		menu.kids = Button<Kids>("kids", 1.25f, 0.45f);
		menu.classic = Button<classic>("classic", 1.25f, 0.15f);
		menu.advance = Button<advance>("advance", 1.25f, -0.15f);
		menu.menu = Button<menu>("menu", 1.25f, -0.45f);
		menu.starting = Sprite(new GameObject("starting"), 1.25f, 0, "starting", 2);
		Fill(menu);
		new GameObject("Leaderboards").AddComponent<showLeads>();
	}

	static void Classic()
	{
		GameObject marker = Common();
		mainController game = new GameObject("mainController").AddComponent<mainController>();
		Creatures<antAndBeeController>(game);
		game.ant8 = Creature<BigAntMovement>("ants8_", 0.25f);
		game.ant8.GetComponent<BigAntMovement>().ant0 = game.ant0;
		game.ant8.GetComponent<BigAntMovement>().ant5 = game.ant5;
		game.LifeBonus = Bonus<LifeBonus>();
		game.transs = marker;
		Fill(game);
	}

	static void Kids()
	{
		Common();
		KidsController game = new GameObject("KidsController").AddComponent<KidsController>();
		Creatures<KidsAntBee>(game);
		game.LifeBonus = Bonus<LifeBonus>();
		Fill(game);
	}

	static void Advance()
	{
		GameObject marker = Common();
		AdvanceController game = new GameObject("AdvanceController").AddComponent<AdvanceController>();
		Creatures<AdvanceAntBee>(game);
		game.LifeBonus = Bonus<LifeBonus_Centre>();
		game.Fruit_Centre = Sprite(new GameObject("Fruit_Centre"), 0, -2, "Fruit_Centre", 0);
		game.transs = marker;
		Fill(game);
	}

	/// <summary>
	/// What every scene has: the camera with the ads and the touches, the frame-rate label and, in
	/// the game scenes, the swipe marker, the background that moves it, and the pause button.
	/// Returns the marker.
	/// </summary>
	static GameObject Common()
	{
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<showAds>().cam = camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		FPS fps = new GameObject("FPS").AddComponent<FPS>();
		fps.FPS_Text = fps.gameObject.AddComponent<UILabel>();
		if (Application.loadedLevelName == "levelScene")
			return null;

		GameObject marker = Sprite(new GameObject("Sprite_Trans"), 2000, 0, "Sprite_Trans", 0);
		marker.AddComponent<Collider>().size = new Vector3(0.08f, 0.08f, 0);
		GameObject background = Sprite(new GameObject("Background"), 0, 0, "Background", -10);
		background.AddComponent<Collider>().size = new Vector3(2.4f, 2.4f, 0);
		background.AddComponent<BGTouch>().trans = marker;
		Button<PlayPause>("Header_PlayPause", 0.5f, 0.92f).GetComponent<UISprite>().spriteName = "Pause";
		return marker;
	}

	static GameObject Sprite(GameObject go, float x, float y, string spriteName, int depth)
	{
		go.transform.position = new Vector3(x, y, 0);
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		sprite.depth = depth;
		return go;
	}

	static GameObject Button<T>(string name, float x, float y) where T : MonoBehaviour, new()
	{
		GameObject go = Sprite(new GameObject(name), x, y, name, 1);
		go.AddComponent<Collider>().size = name.StartsWith("Header") ? new Vector3(0.12f, 0.12f, 0) : new Vector3(0.5f, 0.2f, 0);
		Fill(go.AddComponent<T>());
		return go;
	}

	/// <summary>
	/// Sets the controller's fields ant0 to ant7 and bee, those it has, to templates that carry the
	/// mode's script.
	/// </summary>
	static void Creatures<T>(MonoBehaviour game) where T : MonoBehaviour, new()
	{
		foreach (FieldInfo field in game.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (field.Name == "bee" || field.Name.Length == 4 && field.Name.StartsWith("ant") && field.Name[3] < '8')
				field.SetValue(game, Creature<T>(field.Name == "bee" ? "bee_" : "ants" + field.Name[3] + "_", 0.1f));
	}

	/// <summary>
	/// An ant or bee template: its sprite, running animation, collider and script.
	/// </summary>
	static GameObject Creature<T>(string prefix, float size) where T : MonoBehaviour, new()
	{
		GameObject go = Sprite(Engine.NewPrefab(prefix), 0, 0, prefix, 2);
		UISpriteAnimation animation = go.AddComponent<UISpriteAnimation>();
		animation.namePrefix = prefix;
		go.AddComponent<Collider>().size = new Vector3(size, size, 0);
		Fill(go.AddComponent<T>(), false);
		return go;
	}

	static GameObject Bonus<T>() where T : MonoBehaviour, new()
	{
		GameObject go = Sprite(Engine.NewPrefab("LifeBonus"), 0, 0, "LifeBonus", 3);
		go.AddComponent<Collider>().size = new Vector3(0.12f, 0.12f, 0);
		Fill(go.AddComponent<T>());
		return go;
	}

	/// <summary>
	/// Sets each public field that is still empty by its name: a sound on the script's own object,
	/// a clip, a label, or, unless objects is false, a plain sprite object (the panels wait off
	/// screen at x 1.25).
	/// </summary>
	static void Fill(MonoBehaviour script, bool objects = true)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(AudioSource))
				field.SetValue(script, script.gameObject.AddComponent<AudioSource>());
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip(field.Name));
			else if (field.FieldType == typeof(UILabel))
				field.SetValue(script, new GameObject(field.Name).AddComponent<UILabel>());
			else if (field.FieldType == typeof(GameObject) && objects)
			{
				bool panel = field.Name == "levelUp" || field.Name == "gameOverr" || field.Name == "hScoree" || field.Name == "yScoree";
				GameObject existing = GameObject.Find(field.Name);
				field.SetValue(script, existing ?? Sprite(new GameObject(field.Name), panel ? 1.25f : 0, 0, field.Name, 1));
			}
		}
	}
}

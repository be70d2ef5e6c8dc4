using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel;
using WelbeVel.Ads.Debugging;
using WelbeVel.Notifications.Impl;

/// <summary>
/// The game's scenes, built in code as the engine would load them from its scene files: the
/// objects that the scripts' fields name, with the components that the scripts look up, blank
/// placeholders for art, and a place and size on a 1280 x 720 screen. Objects that start hidden
/// take no input.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Per level: the items to bin, the dirt and water patches for the towel, the dust patches for
	/// the duster, and the items to put back, as many as the level's script reads.
	/// </summary>
	private static readonly int[,] Counts = { { 13, 8, 9, 2 }, { 12, 8, 7, 4 }, { 12, 12, 10, 4 }, { 11, 11, 12, 4 } };

	private static readonly Type[] Levels = { typeof(Level1), typeof(Level2), typeof(Level3), typeof(Level4) };

	// What the player sees and touches in the scene built last.
	public static Menu menu;
	public static MuteSound soundToggle;
	public static bgMute musicToggle;
	public static ExitPanel exitPanel;
	public static BasicNotifications notifications;
	public static MonoBehaviour level;
	public static MenuManager home;

	public static void Register()
	{
		Engine.AddScene("Menu", BuildMenu);
		for (int no = 1; no <= 4; no++)
		{
			int levelNo = no;
			Engine.AddScene("Level" + no, () => BuildLevel(levelNo));
		}
	}

	private static void BuildMenu()
	{
		menu = new GameObject("Menu").AddComponent<Menu>();
		menu.next = Make("Next", 640, 120, 200, 80, false);
		menu.complete = Row("Tick", 4, 250, 420, 260, false, null);
		menu.Sparkle = new ParticleSystem[4];
		for (int i = 0; i < 4; i++)
		{
			menu.Sparkle[i] = Particles("Sparkle" + (i + 1), false);
		}
		new GameObject("Click") { tag = "Music" }.AddComponent<AudioSource>();
		GameObject music = new GameObject("Music") { tag = "BG" };
		music.AddComponent<AudioSource>().Play();
		music.AddComponent<bgMusic>();
		soundToggle = Make("SoundToggle", 1180, 680, 60, 60, true).gameObject.AddComponent<MuteSound>();
		soundToggle.SpSwap = Art("sound on", "sound off");
		soundToggle.gameObject.AddComponent<Image>();
		musicToggle = Make("MusicToggle", 1250, 680, 60, 60, true).gameObject.AddComponent<bgMute>();
		musicToggle.SpSwap = Art("music on", "music off");
		musicToggle.gameObject.AddComponent<Image>();
		exitPanel = new GameObject("ExitPanel").AddComponent<ExitPanel>();
		exitPanel.gameObject.AddComponent<Animator>();
		exitPanel.Panel = exitPanel.transform;
		GameObject welbeVel = new GameObject("WelbeVel");
		welbeVel.AddComponent<WelbeVelManager>();
		welbeVel.AddComponent<AdHandlerDebugger>();
		notifications = welbeVel.AddComponent<BasicNotifications>();
	}

	private static void BuildLevel(int no)
	{
		int items = Counts[no - 1, 0];
		int patches = Counts[no - 1, 1];
		int dust = Counts[no - 1, 2];
		int redo = Counts[no - 1, 3];
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		level = (MonoBehaviour) new GameObject("Level" + no).AddComponent(Levels[no - 1]);
		dynamic script = level;
		script.cam = cam;

		// The tray of items, the bin and its counter.
		script.tray = Make("Tray", 540, 60, 1080, 100, true).gameObject.AddComponent<Animator>();
		script.hint = Make("Hint", 540, 160, 200, 60, false);
		script.pBound = Bound("Slots", "Slot", items, 60, 60, 80, false);
		script.dBound = Bound("Items", "Item", items, 60, 60, 80, false);
		script.wBound = Bound("Binned", "Binned", items, 1180, 300, 0, false);
		script.pItems = new Transform[items];
		script.dItems = new Transform[items];
		script.wItems = new Transform[items];
		script.dustbin = Make("Dustbin", 1180, 300, 150, 150, true);
		script.Hit = Make("Bin", 1180, 300, 150, 150, true);
		Transform counter = Make("Counter", 1180, 420, 120, 40, false);
		script.ctBox = counter;
		script.ct = counter.gameObject.AddComponent<Text>();
		script.Burst = Particles("Burst", true);
		script.Rev = Sound("Reward");

		// The tools, their buttons and bars, and the dirt that each one cleans.
		script.Btns = Row("Button", 4, 1240, 640, -80, false, null);
		script.Duster = Make("Duster", 1180, 600, 60, 60, false);
		script.Spray = Make("Spray", 1180, 600, 60, 60, false);
		script.Towel = Make("Towel", 1180, 600, 60, 60, false);
		script.Mob = Make("Mop", 1180, 600, 80, 80, false);
		script.dustLoader = Make("DusterBar", 640, 700, 300, 20, false);
		script.watLoader = Make("SprayBar", 640, 700, 300, 20, false);
		script.towLoader = Make("TowelBar", 640, 700, 300, 20, false);
		script.mobLoader = Make("MopBar", 640, 700, 300, 20, false);
		script.dustSlide = Slide("DusterBarFill");
		script.watSlide = Slide("SprayBarFill");
		script.towSlide = Slide("TowelBarFill");
		script.mobSlide = Slide("MopBarFill");
		script.Dust2 = Row("Dust", dust, 100, 450, 100, true, null);
		script.dustPart = Particles("DustCloud", true);
		script.waterFull = Make("Wet", 640, 360, 1280, 720, false);
		script.waterPart = Particles("SprayWater", false);
		script.waterB = Bound("Water", "Water", patches, 100, 560, 100, true);
		script.dustB = Bound("Dirt", "Dirt", patches, 100, 560, 100, true);
		script.water = new Transform[patches];
		script.Dust = new Transform[patches];
		script.waterDust = Make("Floor", 640, 250, 1000, 150, true);
		script.dustPart2 = Particles("MopSplash", true);
		Transform popUp = Make("Popup", 640, 360, 400, 200, false);
		popUp.gameObject.AddComponent<g>().cam = cam;
		script.popUp = popUp;

		// The items to put back, and the level's end.
		Transform[] redoItems = Row("PutBack", redo, 300, 330, 200, true, null);
		Sprite[] placed = new Sprite[redo];
		for (int i = 0; i < redo; i++)
		{
			pet.Drag(redoItems[i], false);
			redoItems[i].gameObject.AddComponent<Image>().sprite = Art("out of place")[0];
			placed[i] = Art("put back")[0];
		}
		script.redoItem = redoItems;
		script.itemSp = placed;
		script.Arrow = Row("Arrow", redo, 300, 400, 200, false, null);
		script.popUp2 = Make("Popup2", 640, 360, 400, 200, false);
		script.done = Make("Done", 640, 360, 400, 200, false);
		script.finalSpark = Particles("FinalSpark", true);
		script.Flower = new[] { Particles("Flower1", true), Particles("Flower2", true) };
		script.lEnd = Sound("LevelEnd");

		// The home button, which goes back to the menu.
		home = Make("Home", 40, 680, 60, 60, true).gameObject.AddComponent<MenuManager>();
		Serialize(home, "_switchScene", home.gameObject.AddComponent<SwitchScene>());
		Serialize(home, "_levelID", "Menu");
	}

	/// <summary>
	/// An object with a place, a size, and a CanvasGroup that shows it and lets it take input, or
	/// hides it and keeps input from it.
	/// </summary>
	private static Transform Make(string name, float x, float y, float width, float height, bool shown)
	{
		RectTransform rect = (RectTransform) new GameObject(name).transform;
		rect.position = new Vector3(x, y, 100f);
		rect.sizeDelta = new Vector2(width, height);
		rect.gameObject.AddComponent<CanvasGroup>();
		pet.Enable(rect, shown);
		return rect;
	}

	/// <summary>
	/// count 60 x 60 objects in a row from (x, y), step apart, as children of parent if one is given.
	/// </summary>
	private static Transform[] Row(string name, int count, float x, float y, float step, bool shown, GameObject parent)
	{
		Transform[] row = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			row[i] = Make(name + (i + 1), x + step * i, y, 60, 60, shown);
			row[i].parent = parent != null ? parent.transform : null;
		}
		return row;
	}

	/// <summary>
	/// A parent whose children are a row of objects.
	/// </summary>
	private static GameObject Bound(string name, string childName, int count, float x, float y, float step, bool shown)
	{
		GameObject parent = new GameObject(name);
		Row(childName, count, x, y, step, shown, parent);
		return parent;
	}

	/// <summary>
	/// A progress bar's fill, empty until its tool is used.
	/// </summary>
	private static Transform Slide(string name)
	{
		Transform slide = Make(name, 640, 700, 300, 20, true);
		slide.localScale = new Vector3(0f, 1f, 1f);
		return slide;
	}

	private static ParticleSystem Particles(string name, bool emission)
	{
		ParticleSystem particles = new GameObject(name).AddComponent<ParticleSystem>();
		particles.enableEmission = emission;
		return particles;
	}

	private static GameObject Sound(string name)
	{
		GameObject sound = new GameObject(name);
		sound.AddComponent<AudioSource>();
		return sound;
	}

	/// <summary>
	/// Blank pictures, known by their names.
	/// </summary>
	private static Sprite[] Art(params string[] names)
	{
		return Array.ConvertAll(names, name => new Sprite { name = name });
	}

	/// <summary>
	/// Sets a private [SerializeField] field, as the engine does from the scene file.
	/// </summary>
	private static void Serialize(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}

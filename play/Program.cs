using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: a small player that does the engine's part. It registers the scenes, loads
/// "Menu", runs frames and plays the levels named on the command line from the menu, as a person
/// would: its taps and drags reach only objects that take input, and go through the scripts' own
/// methods, as the scene's buttons and event triggers would. It prints what a person would see.
/// </summary>
public static class Program
{
	public const float FrameTime = 1f / 30f;

	/// <summary>
	/// A game that shows nothing new for this many frames has stopped answering.
	/// </summary>
	private const int Patience = 3000;

	private static readonly Vector3 BesideTheBin = new Vector3(900f, 420f, 100f);

	private static string scene;

	public static int Main(string[] args)
	{
		List<int> levels = new List<int>();
		foreach (string arg in args)
		{
			int no;
			if (!int.TryParse(arg, out no) || no < 1 || no > 4)
			{
				Console.WriteLine("There is no level " + arg + ": the levels are 1 to 4.");
				return 1;
			}
			levels.Add(no);
		}
		if (levels.Count == 0)
		{
			levels.Add(1);
		}
		Begin("Menu");
		ShowMenu();
		foreach (int no in levels)
		{
			PlayLevel(no);
		}
		Leave();
		return 0;
	}

	/// <summary>
	/// A fresh start of the engine, with the scenes registered and the first one loaded.
	/// </summary>
	public static void Begin(string first)
	{
		Engine.Reset();
		scene = null;
		Scenes.Register();
		Application.LoadLevel(first);
		WaitFor(() => scene == first);
	}

	public static void PlayLevel(int no)
	{
		Menu menu = Scenes.menu;
		Tap(menu.transform, () => menu.selectLevel(no.ToString()));
		Console.WriteLine("Level " + no + " chosen: sparkle on level " + (Array.FindIndex(menu.Sparkle, sparkle => sparkle.enableEmission) + 1) + ", Next shown: " + Shown(menu.next));
		Tap(menu.next, menu.nextBTn);
		WaitFor(() => scene == "Level" + no);
		dynamic level = Scenes.level;

		Transform tray = level.tray.transform;
		Transform hint = level.hint;
		Tap(tray, () => level.closeTray());
		Console.WriteLine("Tray " + level.tray.state + ", hint shown: " + Shown(hint));
		Tap(hint, () => level.openTray());
		Console.WriteLine("Tray " + level.tray.state + ", hint shown: " + Shown(hint));

		Transform[] items = level.dItems;
		Transform bin = level.Hit;
		Text counter = level.ct;
		for (int i = 0; i < items.Length; i++)
		{
			int index = i;
			WaitFor(() => TakesInput(items[index]));
			if (i == 0)
			{
				DragItem(level, 0, BesideTheBin);
				Console.WriteLine("Item 1 dropped beside the bin: back at " + items[0].position);
			}
			DragItem(level, i, bin.position);
			Console.WriteLine("Item " + (i + 1) + " dropped in the bin: counter " + counter.text);
		}
		Transform[] buttons = level.Btns;
		Console.WriteLine("Tray " + level.tray.state + ", duster button unlocked: " + TakesInput(buttons[0]));

		Transform duster = level.Duster;
		Transform popUp = level.popUp;
		Tap(buttons[0], () => level.objVisi(duster));
		WaitFor(() => popUp.localScale.x >= 1f);
		Drag(popUp, popUp.position, new Vector3(640f, 40f, 100f), popUp.GetComponent<g>().onDrag);
		Console.WriteLine("Popup dragged aside to " + popUp.position);
		Transform[] dust = level.Dust2;
		Clean("Duster", duster, dust, () => level.dragDuster(), (Transform) level.dustSlide, buttons[1]);

		Transform spray = level.Spray;
		Transform[] floor = { level.waterDust };
		Tap(buttons[1], () => level.setSpray());
		level.bDragspray();
		Clean("Spray", spray, floor, () => level.dragSpray(), (Transform) level.watSlide, buttons[2]);
		level.eDragSpray();

		Transform towel = level.Towel;
		Transform[] dirt = level.Dust;
		Tap(buttons[2], () => level.setTowel());
		Clean("Towel", towel, dirt, () => level.dragTowel(), (Transform) level.towSlide, buttons[3]);

		Transform mop = level.Mob;
		Tap(buttons[3], () => level.setMob());
		Clean("Mop", mop, floor, () => level.dragMob(), (Transform) level.mobSlide, null);

		Transform[] redo = level.redoItem;
		for (int i = 0; i < redo.Length; i++)
		{
			Tap(redo[i], () => level.clickItem());
			Console.WriteLine("Put back item " + (i + 1) + ": now " + redo[i].GetComponent<Image>().sprite.name);
		}

		Transform done = level.done;
		WaitFor(() => Shown(done));
		float shownAt = Time.time;
		Console.WriteLine("Level " + no + " done! The flowers and sparkle play: " + level.finalSpark.isPlaying);
		WaitFor(() => !Shown(done));
		Console.WriteLine("\"Done\" went away after " + Math.Round(Time.time - shownAt, 1) + " s");

		MenuManager home = Scenes.home;
		Tap(home.transform, home.LoadLevel);
		WaitFor(() => scene == "Menu");
		ShowMenu();
	}

	/// <summary>
	/// The toggles, the Back key, the exit panel, and Exit.
	/// </summary>
	public static void Leave()
	{
		MuteSound sound = Scenes.soundToggle;
		bgMute music = Scenes.musicToggle;
		ExitPanel exit = Scenes.exitPanel;
		Animator panel = exit.GetComponent<Animator>();
		Tap(sound.transform, sound.muteSound);
		Console.WriteLine("Sound toggle tapped: icon " + sound.GetComponent<Image>().sprite.name);
		Tap(music.transform, music.muteSound);
		Console.WriteLine("Music toggle tapped: icon " + music.GetComponent<Image>().sprite.name);
		Input.Press(KeyCode.Escape);
		Frame();
		Console.WriteLine("Back pressed: exit panel " + panel.state);
		Tap(exit.transform, exit.QuitPanel);
		Console.WriteLine("Quit tapped: exit panel " + panel.state);
		Input.Press(KeyCode.Escape);
		Frame();
		Console.WriteLine("Back pressed: exit panel " + panel.state);
		Tap(exit.transform, exit.ExitApp);
		WaitFor(() => Engine.quit);
		Console.WriteLine("The game quit.");
	}

	public static void ShowMenu()
	{
		string ticks = "";
		for (int i = 0; i < 4; i++)
		{
			ticks += " level " + (i + 1) + (Shown(Scenes.menu.complete[i]) ? " [done]" : " [ ]");
		}
		Console.WriteLine("Menu:" + ticks);
	}

	/// <summary>
	/// Drags a binnable item to a point and drops it there.
	/// </summary>
	public static void DragItem(dynamic level, int index, Vector3 to)
	{
		Transform item = level.dItems[index];
		if (!TakesInput(item))
		{
			return;
		}
		level.bDragItem(index);
		Drag(item, item.position, to, () => level.dragItem());
		level.dropItem();
		Frame();
	}

	/// <summary>
	/// Drags the tool over the dirt, over the first patch still showing, for as long as the tool
	/// takes input, and prints its bar as it fills.
	/// </summary>
	public static void Clean(string tool, Transform handle, Transform[] dirt, Action onDrag, Transform bar, Transform nextButton)
	{
		int quarters = 0;
		for (int frames = 0; TakesInput(handle); frames++)
		{
			if (frames == Patience)
			{
				throw new TimeoutException(tool + ": the bar stopped filling.");
			}
			Transform patch = Array.Find(dirt, Shown) ?? dirt[0];
			Input.mousePosition = patch.position;
			onDrag();
			Frame();
			if ((int) (bar.localScale.x * 4f) > quarters)
			{
				quarters = (int) (bar.localScale.x * 4f);
				Console.WriteLine(tool + " bar " + quarters * 25 + "%");
			}
		}
		Console.WriteLine(tool + " put away" + (nextButton != null ? ", next button unlocked: " + TakesInput(nextButton) : ""));
	}

	/// <summary>
	/// A tap on the target, which reaches its button only if the target takes input.
	/// </summary>
	public static void Tap(Transform target, Action onTap)
	{
		if (TakesInput(target))
		{
			onTap();
		}
		Frame();
	}

	/// <summary>
	/// Moves the pointer from one point to another over five frames, each a drag on the target.
	/// </summary>
	public static void Drag(Transform target, Vector3 from, Vector3 to, Action onDrag)
	{
		for (int step = 1; step <= 5 && TakesInput(target); step++)
		{
			Input.mousePosition = new Vector3(from.x + (to.x - from.x) * step / 5f, from.y + (to.y - from.y) * step / 5f, 0f);
			onDrag();
			Frame();
		}
	}

	public static void WaitFor(Func<bool> seen)
	{
		for (int frames = 0; !seen(); frames++)
		{
			if (frames == Patience)
			{
				throw new TimeoutException("The game stopped answering.");
			}
			Frame();
		}
	}

	public static void Frame()
	{
		Engine.Frame(FrameTime);
		if (Application.loadedLevelName != scene)
		{
			scene = Application.loadedLevelName;
			Console.WriteLine("-- Scene loaded: " + scene);
			Engine.Frame(FrameTime);
		}
	}

	public static bool Shown(Transform t)
	{
		return t.GetComponent<CanvasGroup>().alpha > 0f;
	}

	/// <summary>
	/// Whether taps and drags reach t: not when its CanvasGroup blocks them.
	/// </summary>
	public static bool TakesInput(Transform t)
	{
		CanvasGroup group = t.GetComponent<CanvasGroup>();
		return group == null || (group.blocksRaycasts && group.interactable);
	}
}

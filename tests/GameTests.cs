/*
 * Plays the game's scenes and checks what a player sees: a level's items, tools and final tidy-up,
 * the menu's ticks and delayed load, the sound and music toggles, the music object kept across
 * loads, the exit panel, scene switching, the popup drag, and the level argument of Program.Main.
 * Level components are read as dynamic.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : EngineTest
{
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void LevelBinsTheItemsCleansWithEachToolAndEnds(int no)
	{
		Program.Begin("Level" + no);
		// Scenes.level is dynamic, so these reads are resolved by field name at run time.
		dynamic level = Scenes.level;
		Transform[] items = level.dItems;
		Transform[] buttons = level.Btns;
		Transform bin = level.Hit;
		Text counter = level.ct;

		Vector3 start = items[0].position;
		// An item dropped away from the bin returns to its start, and the counter text stays null.
		Program.DragItem(level, 0, new Vector3(900f, 420f, 100f));
		Assert.Equal(new[] { start.x, start.y }, new[] { items[0].position.x, items[0].position.y });
		Assert.Null(counter.text);
		// Each item dropped on the bin sets the counter to done / total, e.g. "1 / 5" for the
		// first of five items. The first tool button stays locked until the last item is in.
		for (int i = 0; i < items.Length; i++)
		{
			Assert.False(Program.TakesInput(buttons[0]));
			Program.DragItem(level, i, bin.position);
			Assert.Equal((i + 1) + " / " + items.Length, counter.text);
		}
		Assert.True(Program.TakesInput(buttons[0]));

		Transform duster = level.Duster;
		Transform[] floor = { level.waterDust };
		// Tools run in button order because each one unlocks the next; the spray and the mob both
		// clean the single waterDust patch.
		UseTool(buttons, 0, () => level.objVisi(duster), duster, (Transform[]) level.Dust2, () => level.dragDuster(), (Transform) level.dustSlide);
		UseTool(buttons, 1, () => level.setSpray(), (Transform) level.Spray, floor, () => level.dragSpray(), (Transform) level.watSlide);
		UseTool(buttons, 2, () => level.setTowel(), (Transform) level.Towel, (Transform[]) level.Dust, () => level.dragTowel(), (Transform) level.towSlide);
		UseTool(buttons, 3, () => level.setMob(), (Transform) level.Mob, floor, () => level.dragMob(), (Transform) level.mobSlide);

		Transform[] redo = level.redoItem;
		// pet.Level for this level stays 0 until the last redo item is tapped; then it reads 1 and
		// done is shown.
		foreach (Transform item in redo)
		{
			Assert.Equal(0, pet.Level[no - 1]);
			Program.Tap(item, () => level.clickItem());
		}
		Assert.Equal(1, pet.Level[no - 1]);
		Assert.True(Program.Shown((Transform) level.done));
	}

	/// <summary>
	/// The tool's button sets it out; dragging it fills its bar, then puts it away and unlocks the
	/// next button.
	/// </summary>
	private static void UseTool(Transform[] buttons, int button, Action set, Transform tool, Transform[] dirt, Action drag, Transform bar)
	{
		Program.Tap(buttons[button], set);
		Assert.True(Program.TakesInput(tool));
		// A bar x scale of at least 0.999 marks the tool as finished.
		Program.Clean(tool.name, tool, dirt, drag, bar, null);
		Assert.True(bar.localScale.x >= 0.999f);
		Assert.False(Program.Shown(tool));
		Assert.False(Program.TakesInput(buttons[button]));
		if (button < 3)
		{
			Assert.True(Program.TakesInput(buttons[button + 1]));
		}
	}

	[Fact]
	public void MenuTicksDoneLevelsAndLoadsTheChosenOneAfterItsDelay()
	{
		// Marking Level[1] done before the menu loads means only the second tick shows.
		pet.Level[1] = 1;
		Program.Begin("Menu");
		Menu menu = Scenes.menu;
		Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(menu.complete, Program.Shown));
		Assert.False(Program.TakesInput(menu.next));

		// Levels are chosen by number as text. The later choice replaces the earlier one, so only
		// the third sparkle emits and next becomes usable.
		menu.selectLevel("1");
		menu.selectLevel("3");
		Assert.Equal(new[] { false, false, true, false }, Array.ConvertAll(menu.Sparkle, sparkle => sparkle.enableEmission));
		Assert.True(Program.TakesInput(menu.next));

		menu.nextBTn();
		// The load has not happened after 0.25 s but has by 0.35 s, so the delay lies between the
		// two.
		Engine.Frame(0.25f);
		Assert.Equal("Menu", Application.loadedLevelName);
		Engine.Frame(0.1f);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void SoundAndMusicTogglesSwitchTheirSourcesAndIcons()
	{
		Program.Begin("Menu");
		Scenes.soundToggle.muteSound();
		Scenes.musicToggle.muteSound();
		Program.Frame();
		Assert.Equal(new[] { "sound off", "music off" }, Icons());

		// The menu loaded again wakes with its sources muted.
		Application.LoadLevel("Menu");
		Program.Frame();
		Program.Frame();
		Assert.True(Source("Music").mute);
		Assert.True(Source("BG").mute);

		Scenes.soundToggle.muteSound();
		Scenes.musicToggle.muteSound();
		Program.Frame();
		Assert.Equal(new[] { "sound on", "music on" }, Icons());
		Assert.False(Source("Music").mute);
		Assert.False(Source("BG").mute);
	}

	private static string[] Icons()
	{
		return new[] { Scenes.soundToggle.GetComponent<Image>().sprite.name, Scenes.musicToggle.GetComponent<Image>().sprite.name };
	}

	private static AudioSource Source(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).Single().GetComponent<AudioSource>();
	}

	[Fact]
	public void BackgroundMusicKeepsOneCopyAcrossSceneLoads()
	{
		Program.Begin("Menu");
		// Single fails if there are two BG objects, so this also checks that no copy is made.
		GameObject music = GameObject.FindGameObjectsWithTag("BG").Single();
		Application.LoadLevel("Level1");
		Program.WaitFor(() => Application.loadedLevelName == "Level1");
		Application.LoadLevel("Menu");
		Program.WaitFor(() => Application.loadedLevelName == "Menu");
		// The same object survives a round trip through Level1.
		Assert.Same(music, GameObject.FindGameObjectsWithTag("BG").Single());
	}

	[Fact]
	public void ExitPanelSlidesInOnBackAndOutOnQuitAndExitQuits()
	{
		Program.Begin("Menu");
		ExitPanel exit = Scenes.exitPanel;
		Animator panel = exit.GetComponent<Animator>();
		Program.Frame();
		Assert.Null(panel.state);
		Input.Press(KeyCode.Escape);
		Program.Frame();
		Assert.Equal("movein", panel.state);
		exit.QuitPanel();
		Program.Frame();
		Assert.Equal("moveout", panel.state);
		// QuitPanel only slides the panel out; quitting needs ExitApp.
		Assert.False(Engine.quit);
		exit.ExitApp();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SwitchSceneLoadsAfterItsDelay()
	{
		Program.Begin("Level2");
		Scenes.home.GetComponent<SwitchScene>().LoadLevel("Level4");
		Engine.Frame(0.25f);
		Assert.Equal("Level2", Application.loadedLevelName);
		Engine.Frame(0.1f);
		Assert.Equal("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void PopupFollowsThePointer()
	{
		Program.Begin("Level1");
		Transform popUp = ((dynamic) Scenes.level).popUp;
		Input.mousePosition = new Vector3(300f, 200f, 0f);
		popUp.GetComponent<g>().onDrag();
		// The popup takes the pointer's x and y, with z at 100.
		Assert.Equal(new[] { 300f, 200f, 100f }, new[] { popUp.position.x, popUp.position.y, popUp.position.z });
	}

	[Fact]
	public void PlayerRefusesUnknownLevelsAndPlaysTheNamedOnesToTheQuit()
	{
		// An out-of-range number and a non-number each return 1. Level 2 plays through, marks only
		// Level[1] done and quits, returning 0.
		Assert.Equal(1, Program.Main(new[] { "5" }));
		Assert.Equal(1, Program.Main(new[] { "two" }));
		Assert.Equal(0, Program.Main(new[] { "2" }));
		Assert.Equal(new[] { 0, 1, 0, 0 }, pet.Level);
		Assert.True(Engine.quit);
	}
}

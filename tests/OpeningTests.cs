/*
 * Checks scene flow at start-up and on scene switches. Levels records each level name the host
 * reports and, when KeysOfNine loads, adds its transition with the chosen demo flag. The first
 * frame must load only KeysOfNine, and one second later the list holds the level that follows it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class OpeningTests : World
{
	static List<string> Levels(bool isDemo)
	{
		List<string> loaded = new List<string>();
		EngineHost.LevelLoaded += level =>
		{
			loaded.Add(level);
			if (level == "KeysOfNine") Add<KeysOfNineTransition>(t => t.isDemo = isDemo);
		};
		Add<LoadFirstScene>();
		Step();
		Assert.Equal(new[] { "KeysOfNine" }, loaded);
		Seconds(1f);
		return loaded;
	}

	[Fact]
	public void OpeningLoadsKeysOfNineThenTheMainMenu()
	{
		Assert.Equal(new[] { "KeysOfNine", "MainMenu" }, Levels(false));
	}

	[Fact]
	public void DemoBuildOpensTheAdvertInstead()
	{
		// A demo build goes from KeysOfNine to the full-version advert instead of the main menu.
		Assert.Equal("Advert_DungeonLurkFull", Levels(true)[1]);
	}

	[Fact]
	public void SceneSwitcherTriggerSavesCheckpointUnpausesAndLoadsAfterItsWait()
	{
		Level();
		GameObject player = Player();
		UISlider slider = Add<UISlider>();
		slider.name = "progressDownloading";
		GM.GetPauseHandler().PauseGame(true);
		SceneSwitcher switcher = Add<SceneSwitcher>(s => { s.doOnTrigger = true; s.setCheckPointOnTrigger = true; s.checkPointNumber = Utils.CHECKPOINT.CHECKPOINT2; s.sceneName = Utils.SCENENAMES.MAINMENU; }, true);
		// The loading slider, found by the name progressDownloading, starts hidden and stays
		// hidden through the switch.
		Assert.False(slider.gameObject.activeSelf);
		Enter(player, switcher);
		// Entering unpauses to time scale 1 and saves checkpoint 2 at once. The level loads only
		// after more than half a second and within one second.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal((int)Utils.CHECKPOINT.CHECKPOINT2, PlayerPrefs.GetInt("CheckPoint"));
		Assert.False(slider.gameObject.activeSelf);
		Seconds(0.5f);
		Assert.Null(Application.loadedLevelName);
		Seconds(0.5f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SceneSwitcherAutoLoadAndLoadLevelCall()
	{
		Level();
		Add<SceneSwitcher>(s => { s.autoLoadScene = true; s.sceneName = Utils.SCENENAMES.KEYSOFNINE; s.timeToWait = 0f; });
		// With a wait of zero, auto-load completes within two frames; a direct LoadLevel call
		// loads within a second.
		Step(2);
		Assert.Equal("KeysOfNine", Application.loadedLevelName);
		Level();
		Add<SceneSwitcher>().LoadLevel(Utils.SCENENAMES.MAINMENU);
		Seconds(1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PersistentDataOutlivesLevelLoadsAndTellsDemo()
	{
		Add<PersistentData>(p => p.isDemo = true);
		GameObject other = Make("Other");
		// Loading a level destroys the other object, but PersistentData survives, so the demo flag
		// still reads true.
		Application.LoadLevel("MainMenu");
		Step();
		Assert.True(other == null);
		Assert.True(GM.IsDemo());
	}
}

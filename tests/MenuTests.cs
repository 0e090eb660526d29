/*
 * Drives the main menu scene through the shared Game helpers and checks its results in
 * PlayerPrefs, static flags, active objects and the GUI draw log. Each test loads level 0 through
 * Menu or MapList, then calls menu methods or taps GUI buttons, waiting two frames where the scene
 * needs time to update. The unlock tests fix prices and XP levels by asserting the coins left over
 * and which unlock keys are set. The last test captures console output to count the reminder
 * notifications sent from the menu and the race scenes.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	/// <summary>
	/// Loads level 0 and returns its menu component, which the tests use for fields and button
	/// handlers.
	/// </summary>
	CanvasButtons Menu()
	{
		Load(0);
		return Find<CanvasButtons>();
	}

	/// <summary>
	/// Opens the map list from the main menu. The two-frame wait lets the panel switch take effect
	/// before the test inspects it.
	/// </summary>
	CanvasButtons MapList()
	{
		CanvasButtons menu = Menu();
		menu.playmethod();
		Wait(0.04f);
		return menu;
	}

	/// <summary>
	/// Map cards are the children of the CanvasScript object in zero-based order, so Card(1) is map
	/// 2.
	/// </summary>
	static Transform Card(int index)
	{
		return Find<CanvasScript>().transform.GetChild(index);
	}

	[Fact]
	public void MenuShowsXpLevelStageBarAndSoundIcon()
	{
		PlayerPrefs.SetInt("ExperirnceLevel", 2);
		// Stage keys take the form "<xp level>stage<n>"; setting two of them for level 2 should
		// fill two tenths of the bar.
		PlayerPrefs.SetInt("2stage0", 1);
		PlayerPrefs.SetInt("2stage3", 1);
		PlayerPrefs.SetInt("soundOff", 1);
		CanvasButtons menu = Menu();
		Assert.True(Drew("label 2"));
		// Expected bar width is 2 / 10 of 23% of the screen width, truncated to int as the draw
		// log records it.
		Assert.True(Drew("texture stageFull " + (int) (Screen.width * 0.23f * 2 / 10)));
		Assert.Equal("mute volume", menu.soundBtn.normal.background.name);
	}

	[Fact]
	public void SoundButtonMutesAndTheRaceCameraFollows()
	{
		Menu();
		Tap("soundBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("soundOff"));
		Assert.True(AudioListener.pause);
		Load(1);
		// The race camera follows the saved mute: its listener is disabled and its audio stays
		// silent.
		Assert.False(Find<CameraScript>().GetComponent<AudioListener>().enabled);
		Assert.False(Find<CameraScript>().audio.isPlaying);
		CanvasButtons menu = Menu();
		Tap("soundBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("soundOff"));
		Assert.False(AudioListener.pause);
		Assert.Equal("volume", menu.soundBtn.normal.background.name);
		Load(1);
		Assert.True(Find<CameraScript>().audio.isPlaying);
	}

	[Fact]
	public void PlayShowsMapListWithCoinsAndDiamonds()
	{
		PlayerPrefs.SetInt("TotalCoins", 120);
		PlayerPrefs.SetInt("TotalDaimonds", 7);
		CanvasButtons menu = MapList();
		Assert.True(menu.scrollViewMaps.gameObject.activeSelf);
		Assert.True(Drew("label 120"));
		Assert.True(Drew("label 7"));
	}

	[Fact]
	public void MapsAreBrowsedOneAtATime()
	{
		MapList();
		mapscript maps = Find<mapscript>();
		maps.next();
		maps.next();
		maps.next();
		Assert.True(maps.Image4.activeSelf);
		// After three next() calls the last map is shown, and the next button is hidden because
		// there is nothing further.
		Assert.False(maps.Image1.activeSelf || maps.Image3.activeSelf || maps.next_button.activeSelf);
		maps.back();
		Assert.True(maps.Image3.activeSelf && maps.next_button.activeSelf);
		Assert.False(maps.Image4.activeSelf);
	}

	[Fact]
	public void MapCardsShowLockedOrUnlocked()
	{
		PlayerPrefs.SetInt("ExperirnceLevel", 7);
		PlayerPrefs.SetInt("UnlockScene3", 1);
		MapList();
		// At XP level 7 map 2 has no unlock key, so it shows the locked sprite with only child 1
		// active; map 3 has its key and shows children 0 and 2.
		Assert.Equal("2_locked", Card(1).GetComponent<Image>().sprite.name);
		Assert.True(Card(1).GetChild(1).gameObject.activeSelf);
		Assert.False(Card(1).GetChild(0).gameObject.activeSelf || Card(1).GetChild(2).gameObject.activeSelf);
		Assert.Equal("3_unlocked", Card(2).GetComponent<Image>().sprite.name);
		Assert.True(Card(2).GetChild(0).gameObject.activeSelf && Card(2).GetChild(2).gameObject.activeSelf);
	}

	[Fact]
	public void MapIsUnlockedWithCoinsAndXpLevel()
	{
		PlayerPrefs.SetInt("TotalCoins", 30000);
		PlayerPrefs.SetInt("ExperirnceLevel", 5);
		MapList().Unlock2();
		// 30000 coins at XP level 5 buy map 2 and leave nothing, so that map costs exactly 30000.
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockScene2"));
		Assert.Equal("2_unlocked", Card(1).GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void UnlocksAreRefusedBelowTheirCoinsOrXpLevel()
	{
		CanvasButtons menu = MapList();
		// Every call below gets values the test expects to be refused; coins stay at 14999 because
		// nothing was charged.
		PlayerPrefs.SetInt("TotalCoins", 29999);
		PlayerPrefs.SetInt("ExperirnceLevel", 5);
		menu.Unlock2();
		PlayerPrefs.SetInt("TotalCoins", 50000);
		PlayerPrefs.SetInt("ExperirnceLevel", 6);
		menu.Unlock3();
		PlayerPrefs.SetInt("TotalCoins", 75000);
		PlayerPrefs.SetInt("ExperirnceLevel", 9);
		menu.Unlock4();
		PlayerPrefs.SetInt("TotalCoins", 14999);
		menu.UnclockCar2();
		menu.UnclockCar3();
		Assert.Equal(14999, PlayerPrefs.GetInt("TotalCoins"));
		foreach (string key in new[] { "UnlockScene2", "UnlockScene3", "UnlockScene4", "car2", "car3" })
			Assert.Equal(0, PlayerPrefs.GetInt(key));
		Assert.Equal("2_locked", Card(1).GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void PickingAMapOpensTheShowroom()
	{
		CanvasButtons menu = MapList();
		menu.playScene3();
		Wait(0.04f);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedScene"));
		Assert.True(menu.scrollViewCars.gameObject.activeSelf && menu.ShowRoomCamera.gameObject.activeSelf);
		Assert.False(menu.Maps.activeSelf);
		Assert.True(menu.carsObj[0].activeInHierarchy);
	}

	[Fact]
	public void CarsAreBrowsedOneAtATime()
	{
		MapList().playScene1();
		Wait(0.04f);
		CarSelectionscript showroom = Find<CarSelectionscript>();
		showroom.next();
		showroom.next();
		// CarSelectionscript.x is static and reset to 0 by Game, so two next() calls leave it at
		// 2, the third car.
		Assert.Equal(2, CarSelectionscript.x);
		Assert.True(showroom.car3.activeSelf);
		Assert.False(showroom.car2.activeSelf || showroom.nextbutton.activeSelf);
		showroom.back();
		Assert.Equal(1, CarSelectionscript.x);
		Assert.True(showroom.car2.activeSelf && showroom.nextbutton.activeSelf);
	}

	[Fact]
	public void OlderCarSelectorSelectsTheShownCar()
	{
		// The selector is built by hand without loading a level. Car2 and car3 start hidden, so
		// car1 is the one shown.
		script selector = new GameObject("selector").AddComponent<script>();
		selector.car1 = new GameObject("car1");
		selector.car2 = new GameObject("car2");
		selector.car3 = new GameObject("car3");
		selector.nextbutton = new GameObject("nextbutton");
		selector.backbutton = new GameObject("backbutton");
		selector.car2.SetActive(false);
		selector.car3.SetActive(false);
		selector.next();
		Assert.Equal(2, script.x);
		selector.next();
		Assert.Equal(3, script.x);
		Assert.True(selector.car3.activeSelf);
	}

	[Fact]
	public void CarsAreUnlockedWithCoins()
	{
		PlayerPrefs.SetInt("TotalCoins", 40000);
		CanvasButtons menu = Menu();
		menu.UnclockCar2();
		menu.UnclockCar3();
		// 40000 coins buy both cars and leave 0.
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal(1, PlayerPrefs.GetInt("car3"));
	}

	[Fact]
	public void RaceStartsWithTheShownCarOnThePickedMap()
	{
		MapList().playScene2();
		Wait(0.04f);
		Find<CarSelectionscript>().next();
		Find<CanvasButtons>().PlayCar();
		Wait(0.04f);
		// With map 2 picked and the second car shown, PlayCar loads level 2 and enables that car.
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Named("car2").activeSelf);
		Assert.False(Named("car1").activeSelf);
		// The second round picks map 1 without browsing, so it expects level 1 and EnableCar 0.
		MapList().playScene1();
		Wait(0.04f);
		Find<CanvasButtons>().PlayCar();
		Wait(0.04f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("EnableCar"));
	}

	[Fact]
	public void EscapeGoesBackAStepOrAsksToExit()
	{
		CanvasButtons menu = MapList();
		menu.playScene1();
		Wait(0.04f);
		// Each Escape goes back one panel: cars to maps, maps to main, and from the main panel it
		// opens the exit prompt.
		Escape();
		Assert.True(menu.scrollViewMaps.gameObject.activeSelf);
		Assert.False(menu.scrollViewCars.gameObject.activeSelf);
		Escape();
		Assert.True(menu.mainpanel.gameObject.activeSelf);
		Assert.False(menu.scrollViewMaps.gameObject.activeSelf);
		Escape();
		Assert.True(menu.exit.activeSelf);
		menu.No();
		Assert.True(menu.mainpanel.gameObject.activeSelf);
		Assert.False(menu.exit.activeSelf);
		menu.Yes();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ReminderIsSentOnQuitAndInTheBackground()
	{
		// Console output is redirected so the notification lines can be counted. The finally block
		// restores the writer even when an assertion throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Menu();
			// A pause with false means the app is resuming, so it must send no notification.
			Engine.Broadcast("OnApplicationPause", false);
			Assert.DoesNotContain("notification", output.ToString());
			Engine.Broadcast("OnApplicationPause", true);
			Engine.Broadcast("OnApplicationQuit");
			Load(1);
			Engine.Broadcast("OnApplicationPause", true);
			Engine.Broadcast("OnApplicationQuit");
		}
		finally
		{
			Console.SetOut(console);
		}
		// Splitting on the message yields one more piece than there are occurrences. Four are
		// expected, one each for pause and quit in both scenes.
		Assert.Equal(4, output.ToString().Split("notification in 2 s: Turbo Speed Rush").Length - 1);
	}
}

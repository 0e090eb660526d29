/*
 * Plays level 1 through Race, which sets the stage before loading, then feeds it frames and Meet
 * contacts with named objects. The state it checks lives mostly in the static fields of
 * powerUpsTrigger, gamemanager and GUIManagerScript, in PlayerPrefs and in the GUI draw log. Each
 * Wait runs one frame per 0.02 s of game time, so timer limits are tested a few frames either side
 * of their edge.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests : Game
{
	static Transform Car
	{
		// Finds the object named "Car" afresh on each access, since a level reload replaces it.
		get { return GameObject.Find("Car").transform; }
	}

	static float TimeLeft
	{
		// The race ends when timeSinceLevelLoad reaches powerUpsTrigger.timee, so this is the
		// countdown still remaining.
		get { return powerUpsTrigger.timee - Time.timeSinceLevelLoad; }
	}

	[Fact]
	public void PickedCarIsDrivenForwardWithItsWheelsTurning()
	{
		// EnableCar is zero-based: 2 selects the third car model.
		PlayerPrefs.SetInt("EnableCar", 2);
		Race(0);
		float start = Car.position.z;
		Wait(1f);
		// One second is 50 frames; the car covers about 55 units in it, matching the base speed of
		// 55.
		Assert.Equal(55f, Car.position.z - start, 1);
		Assert.True(Named("car3").activeSelf);
		Assert.False(Named("car1").activeSelf || Named("car2").activeSelf);
		Assert.NotEqual(0f, Named("car3").GetComponent<wheelScript>().wheels[0].rotation.eulerAngles.x);
	}

	[Fact]
	public void StartpointsAndCheckpointsAddTimeAndDistance()
	{
		Race(0);
		Wait(1f);
		Meet("startpoint");
		// After 1 s, the first startpoint leaves 25 s, a second adds 6 and a checkpoint adds 9.
		// Each meeting adds 200 to the distance, giving 600.
		Assert.Equal(25f, TimeLeft, 0.2f);
		Meet("startpoint");
		Assert.Equal(31f, TimeLeft, 0.2f);
		Meet("Checkpoint_1");
		Assert.Equal(40f, TimeLeft, 0.2f);
		Assert.Equal(600, powerUpsTrigger.distanceCovered);
		GameObject label = Named("DistanceCovered(Clone)");
		Assert.Equal("200", label.GetComponent<TextMesh>().text);
		Assert.True(label.transform.position.y > 0f);
	}

	[Fact]
	public void TimeOutEndsTheRaceAndBanksTheCoinsOnce()
	{
		PlayerPrefs.SetInt("TotalCoins", 10);
		Race(0);
		Meet("money");
		Meet("money");
		// The 25 s countdown runs out between 24.8 s and 25.1 s. The extra second checks that the
		// two coins are added to the 10 banked coins only once.
		Wait(24.8f);
		Assert.False(gamemanager.gamefailed);
		Wait(0.3f);
		Assert.True(gamemanager.gamefailed);
		Wait(1f);
		Assert.Equal(12, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void PickupsCountCoinsAndSwitchMagnetAndShield()
	{
		Race(0);
		Meet("money");
		Meet("big_coin");
		Assert.Equal(1, powerUpsTrigger.coinsInc);
		Assert.Equal(1, powerUpsTrigger.bigCoinsInc);
		// The coin placed last is used as the target, and its distance is taken before the magnet
		// so the pull can be measured.
		GameObject coin = Engine.All().FindLast(gameObject => gameObject.name == "money");
		float distance = Vector3.Distance(coin.transform.position, Car.position);
		Meet("magnet");
		Meet("shield");
		Assert.True(powerUpsTrigger.magnet && powerUpsTrigger.shield);
		Assert.True(Vector3.Distance(coin.transform.position, Car.position) < distance - 1f);
		Wait(3f);
		// Picking up both power-ups again at 3 s keeps them on at 6 s; both are off by 8.1 s.
		Meet("magnet");
		Meet("shield");
		Wait(3f);
		Assert.True(powerUpsTrigger.magnet && powerUpsTrigger.shield);
		Wait(2.1f);
		Assert.False(powerUpsTrigger.magnet || powerUpsTrigger.shield);
	}

	[Fact]
	public void TurboStartsAtTheThirdPackForTenSeconds()
	{
		Race(0);
		Meet("turbo");
		Meet("turbo");
		Assert.False(powerUpsTrigger.turbo);
		Assert.Equal(55f, Car.GetComponent<PlayerControll>().speed);
		Meet("turbo");
		Assert.True(powerUpsTrigger.turbo);
		// The third pack starts turbo, raising the velocity from 55 to 75.
		Assert.Equal(75f, Car.rigidbody.velocity.z);
		Wait(5f);
		// A fourth pack at 5 s does not extend the boost. It is still on at 14.8 s and off at 15.1
		// s, ten seconds after it started, and the pack count is back to 0.
		Meet("turbo");
		Wait(9.8f);
		Assert.True(powerUpsTrigger.turbo);
		Wait(0.3f);
		Assert.False(powerUpsTrigger.turbo);
		Assert.Equal(0, powerUpsTrigger.turboCount);
		Assert.Equal(55f, Car.rigidbody.velocity.z);
	}

	[Fact]
	public void BigFootSwapsCarAndTruckThenGivesTheCarBack()
	{
		Race(0);
		Meet("bon_bigfoot");
		Assert.True(powerUpsTrigger.truck);
		Wait(5f);
		// The truck body shows by 5 s. By 16 s the original car is back and its blink effect is
		// off.
		Assert.True(Named("secondrycar").activeSelf);
		Assert.False(Named("car1").activeSelf);
		Wait(11f);
		Assert.False(powerUpsTrigger.truck || Named("secondrycar").activeSelf);
		Assert.True(Named("car1").activeSelf);
		Assert.False(Car.GetComponent<BlinkStartScript>().enabled);
	}

	[Fact]
	public void TrafficHitWithTurboRaisesTheGoalCount()
	{
		PlayerPrefs.SetInt("ExperirnceLevel", 1);
		Race(2);
		Meet("turbo");
		Meet("turbo");
		Meet("turbo");
		Meet("traffic");
		Assert.Equal(1, powerUpsTrigger.turboInc);
		// At XP level 1, stage 2 counts traffic hits made during turbo, against a goal of 2; the
		// spacing matches the drawn label.
		Assert.True(Drew("label 1 /  2"));
	}

	[Fact]
	public void HitsCountOnlyWhileAPowerUpIsOn()
	{
		Race(0);
		GameObject police = Named("police");
		Meet("police");
		// Without a power-up, hitting police counts nothing and the police car stays active.
		Assert.Equal(0, powerUpsTrigger.policeCar + powerUpsTrigger.truchHitPolice);
		Assert.True(police.activeInHierarchy);
		Meet("shield");
		Meet("police");
		Meet("taxi");
		Assert.False(police.activeInHierarchy);
		Meet("bon_bigfoot");
		Meet("traffic");
		Meet("police");
		// Shield hits on police and the taxi count as shieldInc 2. Under bigfoot, traffic and
		// police count as truck hits, so policeCar totals 2.
		Assert.Equal(2, powerUpsTrigger.policeCar);
		Assert.Equal(1, powerUpsTrigger.truchHitPolice);
		Assert.Equal(2, powerUpsTrigger.shieldInc);
		Assert.Equal(1, powerUpsTrigger.truckHitCars);
		Assert.Equal(0, powerUpsTrigger.turboInc);
	}

	[Fact]
	public void HudShowsGoalCoinsDistanceTurboAndTimer()
	{
		Race(1);
		Assert.True(Drew("label Collect Coins"));
		// Stage 1's goal is three coins. Three turboOff icons are drawn while no pack is held.
		Assert.True(Drew("label 0 / 3"));
		Meet("money");
		Meet("startpoint");
		Assert.True(Drew("label 1 / 3"));
		Assert.True(Drew("label 1"));
		Assert.True(Drew("label 200+"));
		Assert.Equal(3, GUI.drawn.FindAll(entry => entry.StartsWith("texture turboOff")).Count);
		// The timer label shows the whole seconds left followed by two apostrophes.
		Assert.True(Drew("label " + (int) TimeLeft + "''"));
		Assert.Contains(GUI.drawn, entry => entry.StartsWith("texture timeBlue"));
	}

	[Fact]
	public void AccomplishedGoalIsRecordedAndTheNextGoalComesNextRace()
	{
		Race(0);
		Meet("big_coin");
		Assert.True(Drew("label Goal Accomplished"));
		// Stage 0's goal is one big coin. Meeting it advances the saved stage to 1 and records
		// "0stage0" under XP level 0.
		Assert.Equal(1, PlayerPrefs.GetInt("stage"));
		Assert.Equal(1, PlayerPrefs.GetInt("0stage0"));
		Load(1);
		Assert.True(Drew("label Collect Coins"));
	}

	[Fact]
	public void TenthGoalWrapsTheStageAndRaisesTheXpLevel()
	{
		Race(9);
		Meet("shield");
		Meet("traffic");
		// Finishing stage 9 wraps the stage to 0 and raises the XP level to 1. The record still
		// uses the old level's prefix.
		Assert.Equal(0, PlayerPrefs.GetInt("stage"));
		Assert.Equal(1, PlayerPrefs.GetInt("ExperirnceLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("0stage9"));
		Load(1);
		Assert.True(Drew("label Collect Big Coins"));
		Assert.True(Drew("label 0 / 2"));
	}

	[Fact]
	public void PauseResumeRestartAndHome()
	{
		Race(0);
		Escape();
		Assert.True(gamemanager.gamepaused);
		Assert.True(Drew("button resumeBtn"));
		Tap("resumeBtn");
		Assert.False(gamemanager.gamepaused);
		Assert.Equal(1f, Time.timeScale);
		Escape();
		// Two more Escapes pause and unpause again, restoring both the game and the audio.
		Escape();
		Assert.False(gamemanager.gamepaused || AudioListener.pause);
		Tap("pauseBtnTex");
		Tap("restartBtn");
		Wait(1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(gamemanager.gamepaused);
		// After a restart, time since load is counted from the reload, so it reaches about 1 s
		// without the race being paused.
		Assert.True(Time.timeSinceLevelLoad > 0.9f);
		Tap("pauseBtnTex");
		Tap("homeBtn");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TimerAndCarStandStillWhilePaused()
	{
		Race(0);
		Wait(1f);
		Escape();
		float time = Time.timeSinceLevelLoad;
		float place = Car.position.z;
		// A 30 s wait passes the 25 s limit, so the unchanged clock and car show that time is
		// frozen while paused.
		Wait(30f);
		Assert.Equal(time, Time.timeSinceLevelLoad);
		Assert.Equal(place, Car.position.z);
		Assert.False(gamemanager.gamefailed);
	}

	[Fact]
	public void CheckpointCountsOnlyTheCar()
	{
		Race(0);
		GameObject checkpoint = Named("Checkpoint_1");
		// Traffic touching the checkpoint adds no distance; only the car adds its 200.
		Engine.Meet(Named("traffic"), checkpoint);
		Assert.Equal(0, powerUpsTrigger.distanceCovered);
		Engine.Meet(Car.gameObject, checkpoint);
		Assert.Equal(200, powerUpsTrigger.distanceCovered);
	}

	[Fact]
	public void ResultsPanelShowsCoinsAndDistanceThenRestarts()
	{
		Race(0);
		Meet("money");
		Meet("money");
		Wait(25.2f);
		Assert.True(GUIManagerScript.showUI);
		// The results labels begin with a space, as drawn; no distance was covered, so it reads "
		// 0 m".
		Assert.True(Drew("label  2"));
		Assert.True(Drew("label  0 m"));
		Tap("restartBtn");
		Wait(1f);
		Assert.False(GUIManagerScript.showUI || gamemanager.gamefailed);
		// After restarting and waiting 1 s, less than 24.5 s remains, so the countdown began again
		// from the reload.
		Assert.True(TimeLeft < 24.5f);
		Wait(25f);
		Tap("homeBtn");
		Assert.Equal(0, Application.loadedLevel);
	}
}

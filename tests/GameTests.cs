/*
 * Plays the game through Example.Step and checks what follows in objects, PlayerPrefs and captured
 * console output. Each test begins from a new scene, then gives Play the lines a user would type:
 * public MVLSelection method names, "wait" seconds, "touch" targets or "show". Expected numbers
 * follow from BuildScene, so level n starts at (100(n - 1), 0, 50) with 500 + 50(n - 1) points.
 * Engine, PlayerPrefs, Time and the console are static and shared by all tests, which is why they
 * run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game as the example joins it: empty PlayerPrefs, the example's scene,
/// then typed lines, each a click, a trigger contact or frames.
/// </summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// Prefs are cleared and output redirected before Start, so the scene's Awake and Start read no
	/// stored values and their printing is captured.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Console.SetOut (output);
		Example.Start ();
	}

	/// <summary>
	/// Looked up on each use because scene loads replace the GameManager, so a kept reference would
	/// go stale.
	/// </summary>
	static MVLSelection Game
	{
		get { return GameObject.Find ("GameManager").GetComponent<MVLSelection> (); }
	}

	static void Play (params string[] lines)
	{
		foreach (string line in lines)
		{
			Example.Step (line);
		}
	}

	static RCCCarControllerV2 Controller (int truck)
	{
		return Game.Vehicles [truck].GetComponent<RCCCarControllerV2> ();
	}

	int AdsShown
	{
		// n occurrences split the text into n + 1 pieces.
		get { return output.ToString ().Split ("Interstitial ad shown").Length - 1; }
	}

	[Fact]
	public void StartLocksTheTrucksAndShowsTheMainMenuWithTheStoredSettings ()
	{
		// Set before a second Start, so the rebuilt scene reads it.
		PlayerPrefs.SetInt ("TotalPoints", 1200);
		PointsSystem.totalPoints = 0;
		Example.Start ();
		Play ("wait 0.5");
		foreach (GameObject truck in Game.Vehicles)
		{
			RCCCarControllerV2 controller = truck.GetComponent<RCCCarControllerV2> ();
			// None of the trucks may steer, start its engine on Awake or have it running.
			Assert.False (controller.canControl || controller.runEngineAtAwake || controller.engineRunning);
		}
		Assert.True (Game.MainMenuPanel.activeSelf && Game.MainMenuCamera.gameObject.activeSelf);
		Assert.False (Game.SelectionCamera.gameObject.activeSelf || Game.VehicleSelectionPanel.activeSelf || Game.LevelOverPanel.activeSelf);
		Assert.True (Controller (0).useAccelerometerForSteer);
		Assert.False (Game.Truck02Sides.activeSelf);
		Assert.Equal ("1200", Game.TotalPointsText.text);
	}

	[Fact]
	public void TruckSelectionWrapsAndShowsSelectOnlyForBoughtTrucks ()
	{
		Play ("Play");
		Assert.True (Game.VehicleSelectionPanel.activeSelf && Game.SelectionCamera.gameObject.activeSelf);
		Assert.False (Game.MainMenuPanel.activeSelf || Game.MainMenuVehicle.activeSelf);
		Assert.True (Game.Select.activeSelf);
		// From truck 0 to truck 1, whose Truck02 key is unset, so it shows as locked with no
		// Select.
		Play ("NextButton");
		Assert.True (Game.Vehicle2Locked.activeSelf);
		Assert.False (Game.Select.activeSelf);
		// From 1 to 2 and then back to 0, which needs no purchase; PreviousButton then wraps from
		// 0 to 2.
		Play ("NextButton", "NextButton");
		Assert.True (Game.Select.activeSelf);
		Play ("PreviousButton");
		Assert.True (Game.Vehicle3Locked.activeSelf);
		Assert.False (Game.Select.activeSelf || Game.Vehicle2Locked.activeSelf);
		PlayerPrefs.SetInt ("Truck03", 1);
		// The purchase is made by setting the key alone; 60 frames let the panel and camera catch
		// up.
		Play ("wait 1");
		Assert.True (Game.Select.activeSelf);
		Assert.False (Game.Vehicle3Locked.activeSelf);
		Vector3 camera = Game.SelectionCamera.transform.position, truck = Game.Vehicles [2].transform.position;
		// Truck 2 is at (20, 0, 0), so the camera should reach about (20, 1, -15).
		Assert.Equal (truck.x, camera.x, 0.1);
		Assert.Equal (truck.y + 1, camera.y, 0.1);
		Assert.Equal (truck.z - 15, camera.z, 0.1);
	}

	[Fact]
	public void SelectGoesToLevelSelectionOrToTheUpgradePanelAndBack ()
	{
		Play ("Play", "SelectButton");
		Assert.True (Game.LevelSelectionPanel.activeSelf);
		Assert.False (Game.VehicleSelectionAndUpgradePanel.activeSelf);
		Play ("BackToVehicleSelectionFunc");
		Assert.True (Game.VehicleSelectionPanel.activeSelf && Game.VehicleSelectionAndUpgradePanel.activeSelf);
		Assert.False (Game.LevelSelectionPanel.activeSelf);
		Play ("NextButton", "SelectButton");
		Assert.True (Game.Vehicle02UpgradePanel.activeSelf);
		Assert.False (Game.LevelSelectionPanel.activeSelf);
		Play ("ShowSidesTruck02", "NextToLevelSelectionFunc");
		Assert.True (Game.LevelSelectionPanel.activeSelf);
		Assert.False (Game.Vehicle02UpgradePanel.activeSelf || Game.Truck02Sides.activeSelf);
		// Choosing through the upgrade panel stores the truck index, 1 here.
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle"));
		Play ("BackToVehicleSelectionFunc", "NextButton", "SelectButton");
		Assert.True (Game.LevelSelectionPanel.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("Vehicle"));
		Play ("BackToMainMenuFunc");
		Assert.True (Game.MainMenuPanel.activeSelf && Game.MainMenuCamera.gameObject.activeSelf && Game.MainMenuVehicle.activeSelf);
		Assert.False (Game.LevelSelectionPanel.activeSelf || Game.SelectionCamera.gameObject.activeSelf);
	}

	[Fact]
	public void BuyingSpendsThePriceOrOpensTheInsufficientPointsPanel ()
	{
		// 400 is short of each of the three prices, so nothing is spent.
		PlayerPrefs.SetInt ("TotalPoints", 400);
		foreach (string buy in new [] { "BuyTruck02Func", "BuyTruck03Func", "BuyTruck02Sides" })
		{
			Play (buy);
			Assert.True (Game.InsufficientPointsPanel.activeSelf);
			Play ("OkButtonFunc");
			Assert.False (Game.InsufficientPointsPanel.activeSelf);
		}
		Assert.Equal (400, PlayerPrefs.GetInt ("TotalPoints"));
		PlayerPrefs.SetInt ("TotalPoints", 4500);
		Play ("BuyTruck02Func");
		// Truck02 costs 4500 - 3000 = 1500; Truck03 and the sides then take the remaining 3000.
		Assert.Equal (3000, PlayerPrefs.GetInt ("TotalPoints"));
		Play ("BuyTruck03Func", "BuyTruck02Sides", "HideSidesTruck02");
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalPoints"));
		Assert.True (PlayerPrefs.GetInt ("Truck02") == 1 && PlayerPrefs.GetInt ("Truck03") == 1);
		Assert.True (Game.Truck02Sides.activeSelf);
		Assert.False (Game.BuyTruck02SidesButton.activeSelf || Game.InsufficientPointsPanel.activeSelf);
	}

	[Fact]
	public void SidesPreviewSwapsTheSidesAndTheButtons ()
	{
		Play ("ShowSidesTruck02");
		Assert.True (Game.Truck02Sides.activeSelf && Game.HideSidesTruck02Button.activeSelf);
		Assert.False (Game.ShowSidesTruck02Button.activeSelf);
		Play ("HideSidesTruck02");
		Assert.False (Game.Truck02Sides.activeSelf || Game.HideSidesTruck02Button.activeSelf);
		Assert.True (Game.ShowSidesTruck02Button.activeSelf);
	}

	[Theory]
	[InlineData (1, 3, 3, true)]
	[InlineData (0, 1, 1, true)]
	[InlineData (2, 13, 12, false)]
	public void LevelPutsTheTruckAtItsStartAndLoadsItsCargo (int truck, int level, int cargo, bool rain)
	{
		PlayerPrefs.SetInt ("Vehicle", truck);
		Play ("Level" + level.ToString ("00"));
		// Level n takes checkpoint index n - 1, e.g. Level03 uses StartCheckpoint02.
		Transform start = Game.StartCheckpoints [level - 1].transform, placed = Game.Vehicles [truck].transform;
		Assert.Equal (start.position, placed.position);
		Assert.Equal (start.rotation, placed.rotation);
		Assert.Equal (new [] { "StartCheckpoint", "FinishCheckpoint" }.Select (name => name + (level - 1).ToString ("00")), Engine.Objects.Where (o => o.activeSelf && o.name.Contains ("Checkpoint")).Select (o => o.name));
		Assert.Single (Game.Vehicles, o => o.activeSelf);
		RCCCarCamera camera = Game.DriveCamera.GetComponent<RCCCarCamera> ();
		Assert.Same (placed, camera.playerCar);
		// Copied from the truck's RCCCarCameraConfig: truck 1 gives distance 10 and height 4.
		Assert.Equal (8 + truck * 2, camera.distance);
		Assert.Equal (3 + truck, camera.height);
		Assert.True (Controller (truck).canControl && Controller (truck).engineRunning);
		Assert.Equal (rain, Game.Rain.activeSelf);
		Assert.False (Game.Snow.activeSelf);
		GameObject[] carried = new [] { Game.Truck01Cargo, Game.Truck02Cargo, Game.Truck03Cargo } [truck];
		// Expected active cargo per row: 1 of Truck01's 2 pieces, and 3 or 12 of the other trucks'
		// 12.
		Assert.Equal (cargo, carried.Count (o => o.activeSelf));
		Assert.Equal (level, PlayerPrefs.GetInt ("CurrentLevel"));
	}

	[Fact]
	public void TimerRunningOutEndsTheLevelAndStopsTimeTwoSecondsLater ()
	{
		Play ("Level01");
		// Level 1 has 500 + 50 * 0 points and 60 + 10 * 0 seconds.
		Assert.Equal ("500", Game.pointsText.text);
		Assert.Equal ("60", Game.timerText.text);
		Play ("wait 29.5");
		Assert.Equal ("30", Game.timerText.text);
		Assert.False (Game.LevelOverPanel.activeSelf);
		// That makes 61.5 seconds in all, past the 60; time and audio keep running until a later
		// frame.
		Play ("wait 32");
		Assert.True (Game.LevelOverPanel.activeSelf);
		Assert.False (Game.LevelUIPanel.activeSelf || AudioListener.pause);
		Assert.Equal (1f, Time.timeScale);
		Play ("wait 1");
		Assert.True (AudioListener.pause);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void PointsAtZeroEndTheLevelOnce ()
	{
		Play ("Level02");
		// Set directly, as if the points had run out, without waiting for the timer.
		PointsSystem.totalPoints = 0;
		Play ("wait 0.1");
		Assert.True (Game.LevelOverPanel.activeSelf);
		// The level UI is back after Resume and more frames, so the level is not ended a second
		// time.
		Play ("Resume", "wait 0.1");
		Assert.True (Game.LevelUIPanel.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndShowsOneAdUntilResume ()
	{
		Play ("Level01", "Pause");
		Assert.True (Game.LevelPausedPanel.activeSelf && AudioListener.pause);
		Assert.False (Game.LevelUIPanel.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		// A second Pause and a LevelComplete while paused add no ad, so only one is counted.
		Play ("Pause", "LevelComplete");
		Assert.Equal (1, AdsShown);
		Play ("Resume");
		Assert.True (Game.LevelUIPanel.activeSelf);
		Assert.False (Game.LevelPausedPanel.activeSelf || AudioListener.pause);
		Assert.Equal (1f, Time.timeScale);
		// After Resume, the next Pause shows another ad.
		Play ("Pause");
		Assert.Equal (2, AdsShown);
	}

	[Fact]
	public void LevelCompleteAddsThePointsLeftAndUnlocksTheNextLevel ()
	{
		PlayerPrefs.SetInt ("TotalPoints", 3000);
		Play ("Level04", "LevelComplete");
		Assert.True (Game.LevelCompletePanel.activeSelf && AudioListener.pause);
		// Level 4 is worth 500 + 50 * 3 = 650, all still left, so 3000 becomes 3650.
		Assert.Equal (3650, PlayerPrefs.GetInt ("TotalPoints"));
		Play ("MainMenu", "Play", "SelectButton");
		// Only lock index 3 is hidden; the range covers all 14 locks.
		Assert.Equal (new [] { 3 }, Enumerable.Range (0, 14).Where (i => !Game.LevelLocks [i].activeSelf));
		Play ("Level15", "LevelComplete", "MainMenu", "Play", "SelectButton");
		// Level 15 adds 500 + 50 * 14 = 1200, making 4850, but hides no further lock.
		Assert.Equal (new [] { 3 }, Enumerable.Range (0, 14).Where (i => !Game.LevelLocks [i].activeSelf));
		Assert.Equal (4850, PlayerPrefs.GetInt ("TotalPoints"));
	}

	[Fact]
	public void RestartNextLevelAndMainMenuReloadTheScene ()
	{
		PlayerPrefs.SetInt ("Truck03", 1);
		// With Truck03 bought, PreviousButton wraps from truck 0 to truck 2, which then plays
		// level 5.
		Play ("Play", "PreviousButton", "SelectButton", "Level05", "Pause", "Restart");
		Assert.True (Game.Vehicles [2].activeSelf && Game.StartCheckpoints [4].activeSelf && Game.LevelUIPanel.activeSelf);
		Assert.Equal (Game.StartCheckpoints [4].transform.position, Game.Vehicles [2].transform.position);
		Assert.False (Game.MainMenuPanel.activeSelf || Game.LevelPausedPanel.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Play ("LevelComplete", "NextLevel");
		Assert.True (Game.Vehicles [2].activeSelf && Game.StartCheckpoints [5].activeSelf);
		Assert.Equal (6, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (Game.NextLevelButton.activeSelf);
		// Level 15 is the last, so after NextLevel its button stays hidden.
		Play ("Level14", "LevelComplete", "NextLevel", "wait 0.1");
		Assert.Equal (15, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.False (Game.NextLevelButton.activeSelf);
		Play ("MainMenu");
		Assert.True (Game.MainMenuPanel.activeSelf);
		// The truck isn't standing on a start checkpoint, all of which have z = 50.
		Assert.False (Game.LevelUIPanel.activeSelf || Game.Vehicles [2].transform.position.z == 50);
		Assert.True (PlayerPrefs.GetInt ("Restart") == 0 && PlayerPrefs.GetInt ("NextLevel") == 0);
		// After the reload, a level below 15 shows the button again.
		Play ("wait 0.1", "Level03", "LevelComplete");
		Assert.True (Game.NextLevelButton.activeSelf);
	}

	[Fact]
	public void ChangeControlsCyclesTheSteeringAndTheNextStartAppliesIt ()
	{
		PlayerPrefs.SetInt ("Vehicle", 1);
		// Starting from an unset DefaultControl, the clicks go to accelerometer, then to neither
		// with DefaultControl stored as 1, then to steering wheel.
		Play ("ChangeControlsFunc");
		Assert.True (Controller (1).useAccelerometerForSteer);
		Assert.False (Controller (1).steeringWheelControl);
		Play ("ChangeControlsFunc");
		Assert.False (Controller (1).useAccelerometerForSteer || Controller (1).steeringWheelControl);
		Assert.Equal (1, PlayerPrefs.GetInt ("DefaultControl"));
		Play ("ChangeControlsFunc");
		Assert.True (Controller (1).steeringWheelControl);
		// The reloaded scene's Start applies the stored choice.
		Play ("MainMenu");
		Assert.True (Controller (1).steeringWheelControl);
		Assert.False (Controller (1).useAccelerometerForSteer);
	}

	[Fact]
	public void StartButtonFreesTheTruckAndHidesTheTutorial ()
	{
		Play ("Level01");
		// Frozen by BuildScene until StartButtonFunc clears it.
		Assert.Equal (RigidbodyConstraints.FreezeAll, Game.Vehicles [0].GetComponent<Rigidbody> ().constraints);
		Play ("StartButtonFunc");
		Assert.Equal (RigidbodyConstraints.None, Game.Vehicles [0].GetComponent<Rigidbody> ().constraints);
		Assert.False (Game.TutorialPanel.activeSelf);
	}

	[Fact]
	public void HelpExitAndRateUs ()
	{
		Play ("HelpButtonFunc");
		Assert.True (Game.HelpPanel.activeSelf);
		Assert.False (Game.MainMenuPanel.activeSelf);
		Play ("BackFromHelpFunc");
		Assert.True (Game.MainMenuPanel.activeSelf);
		Assert.False (Game.HelpPanel.activeSelf);
		Play ("ExitFunc");
		Assert.True (Game.ExitConformationPanel.activeSelf);
		Assert.False (Game.MainMenuPanel.activeSelf);
		Play ("No");
		Assert.True (Game.MainMenuPanel.activeSelf);
		Assert.False (Game.ExitConformationPanel.activeSelf);
		bool quit = false;
		// Example.Main's own handler isn't registered here, so the test adds one and removes it
		// afterwards so the static event doesn't keep it.
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Play ("Yes");
		Application.quitting -= quitting;
		Assert.True (quit);
		Play ("RateUs");
		// Application.OpenURL prints the address it is given.
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.examplegames.CargoTruckMountainDriveSim", output.ToString ());
	}

	[Fact]
	public void HudShowsTheCoordinatesOfItsTruck ()
	{
		Play ("Level02", "show");
		// Level 2's start is (100, 0, 50), printed with one decimal by Vector3.ToString.
		Assert.Contains ("GUI.Label: Coordinates: (100.0, 0.0, 50.0)", output.ToString ());
	}

	[Fact]
	public void JewelCountsOnlyThePickupDestroysItAndStopsAtTen ()
	{
		Play ("Level01", "touch FinishCheckpoint00");
		Jewel jewel = Game.Vehicles [0].GetComponent<Jewel> ();
		// A finish checkpoint is not the pickup, so nothing is collected.
		Assert.Empty (jewel.Collected);
		// Ten entries make the inventory full.
		jewel.Collected.AddRange (Enumerable.Repeat (1, 10));
		Play ("wait 0.1", "touch JewelPickup");
		Assert.Contains ("Inventory Is Full!", output.ToString ());
		// The full inventory leaves the pickup in place.
		Assert.NotNull (GameObject.Find ("JewelPickup"));
		jewel.Collected.Clear ();
		Play ("wait 0.1", "touch JewelPickup");
		Assert.Single (jewel.Collected);
		// Destroy removes it from Engine.Objects, so Find no longer sees it.
		Assert.Null (GameObject.Find ("JewelPickup"));
	}
}

/*
 * Runs a truck driving game's menus, vehicle shop, level setup and in-level state from one
 * component, and shows interstitial ads. Anything that must survive a scene reload is kept in
 * PlayerPrefs. Restart and NextLevel set a flag and reload the same scene, and Start reads the
 * flag to go straight into a level through one of the LevelNN methods. Each LevelNN calls
 * LevelLoader to place the chosen vehicle, then sets the timer, points, weather, CurrentLevel and
 * cargo. Update polls every frame for the countdown, the level-over freeze, lock icons and the
 * selection camera. Purchases spend the TotalPoints that LevelComplete adds up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class MVLSelection : MonoBehaviour {

	/// <summary>
	/// Created and loaded in Start. Pause, LevelComplete and LevelOver show it only while adBool is
	/// true, and Resume reloads it.
	/// </summary>
	InterstitialAd Interstitial;
	/// <summary>
	/// Ad unit id passed as-is to the InterstitialAd constructor in Start.
	/// </summary>
	string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";


	/// <summary>
	/// StartCheckpoints and FinishCheckpoints are indexed by level number minus one. LevelLoader
	/// loops over StartCheckpoints.Length for both arrays, so FinishCheckpoints needs at least that
	/// many entries. LevelLocks[k-1] follows the PlayerPrefs key for level k, for k from 1 to 14.
	/// </summary>
	public GameObject[] StartCheckpoints, FinishCheckpoints, LevelLocks;
	/// <summary>
	/// Indexed by level number minus one, so Level15 needs index 14 in both arrays, which means 15
	/// entries each.
	/// </summary>
	public int[] CurrentLevelTime, CurrentLevelPoints;
	/// <summary>
	/// Static. LevelOver sets it and Start clears it. While it is true, Update counts
	/// LevelOverTimer down and then freezes time.
	/// </summary>
	public static bool LevelOverBool = false;
	public GameObject MainMenuVehicle, Rain, Snow;
	/// <summary>
	/// Vehicles is indexed by the PlayerPrefs "Vehicle" value (0, 1 or 2). The LevelNN loops need
	/// Truck01Cargo to have at least 2 entries, and Truck02Cargo and Truck03Cargo at least 12.
	/// </summary>
	public GameObject[] Vehicles, Truck01Cargo, Truck02Cargo, Truck03Cargo;
	public GameObject Truck02Sides;
	public GameObject LevelPausedPanel, LevelCompletePanel, LevelOverPanel, ExitConformationPanel, LoadingScreenPanel,TutorialPanel;
	public GameObject HelpPanel;
	public GameObject MainMenuPanel, VehicleSelectionPanel, Vehicle02UpgradePanel, Vehicle03UpgradePanel;
	public GameObject LevelSelectionPanel, LevelUIPanel, VehicleSelectionAndUpgradePanel;
	public GameObject InsufficientPointsPanel;
	public GameObject Vehicle2Locked, Vehicle3Locked;
	public GameObject BuyTruck02SidesButton,ShowSidesTruck02Button,HideSidesTruck02Button;
	public GameObject Select, NextLevelButton;
	GameObject activeObject;
	/// <summary>
	/// The vehicle currently shown on the selection screen. Next/PreviousButton wrap it, Update's
	/// camera follows it, and SelectButton stores it as "Vehicle".
	/// </summary>
	int activeObjectIdx;
	public Camera MainMenuCamera;
	public Camera SelectionCamera, DriveCamera;
	/// <summary>
	/// TimerBool turns the countdown in Update on. adBool is true while an ad may still be shown
	/// for the current load.
	/// </summary>
	bool TimerBool,adBool;
	/// <summary>
	/// Stops the out-of-points check in Update from calling LevelOver more than once per scene
	/// load.
	/// </summary>
	bool once;
	/// <summary>
	/// Static index of the control scheme that ChangeControlsFunc applies next. Start resets it to
	/// 0, so the first press after a load always picks the accelerometer, whatever DefaultControl
	/// holds.
	/// </summary>
	public static int counter;
	/// <summary>
	/// Seconds left in the current level, counted down in Update while TimerBool is true.
	/// </summary>
	float Timer;
	public Text TotalPointsText;
	public Vector3 cameraOffset = new Vector3 (0, 1f, 0f);

	/// <summary>
	/// Delay in seconds, set to 2 in Start, between LevelOver and the time freeze in Update.
	/// </summary>
	float LevelOverTimer;
	/// <summary>
	/// Kept so Resume can reload the interstitial with the same request.
	/// </summary>
	AdRequest request;

    public Text pointsText, timerText;

    void Awake()
    {
		// Awake runs before Start, so every vehicle is stopped and uncontrollable before any menu
		// shows. LevelLoader later enables control and the engine on the chosen vehicle only.
		foreach (GameObject vehicle in Vehicles) 
		{
			vehicle.GetComponent<RCCCarControllerV2> ().canControl = false;
			vehicle.GetComponent<RCCCarControllerV2> ().runEngineAtAwake = false;
			vehicle.GetComponent<RCCCarControllerV2> ().engineRunning = false;
		}

    }

	void Start () {

		// A pause or level end may have left timeScale at 0 and audio paused before a reload.
		// MainMenu reloads without resetting timeScale, so both are restored here.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		// Initialize an InterstitialAd.
		Interstitial = new InterstitialAd(adUnitId);

		// Create an empty ad request.
		request = new AdRequest.Builder().Build();
		// Loading begins now. Setting adBool lets the first pause or level end show the ad once it
		// is loaded.
		Interstitial.LoadAd (request);
		adBool = true;

		// Applies the saved control scheme to the saved vehicle. 0 is accelerometer, 1 turns both
		// flags off, and 2 is steering wheel. A missing key reads as 0, so new players get the
		// accelerometer.
		if (PlayerPrefs.GetInt ("DefaultControl") == 0) 
		{
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
		} 
		else if (PlayerPrefs.GetInt ("DefaultControl") == 1) 
		{
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
		}
		else if (PlayerPrefs.GetInt ("DefaultControl") == 2) 
		{
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
		}
		LevelOverBool =false;
		LevelOverTimer = 2f;
		LoadingScreenPanel.SetActive (false);
		counter = 0;
		once = true;
		AudioListener.pause = false;
		TimerBool = false;
		// Placeholder above zero. Without it, Update's totalPoints <= 0 check would call LevelOver
		// while still in the menu, before a level sets its real points.
		PointsSystem.totalPoints = 10;
		Time.timeScale = 1f;

		// Sides stay hidden until bought. Once the key is 1, Update switches them on every frame.
		if (PlayerPrefs.GetInt ("Truck02Sides") == 0) 
		{
			Truck02Sides.SetActive (false);
		}

		ShowSidesTruck02Button.SetActive (true);
		HideSidesTruck02Button.SetActive (false);
		MainMenuPanel.SetActive (true);
		VehicleSelectionPanel.SetActive (false);
		LevelSelectionPanel.SetActive (false);
		LevelPausedPanel.SetActive (false);
		LevelCompletePanel.SetActive (false);
		LevelOverPanel.SetActive (false);
		ExitConformationPanel.SetActive (false);
		MainMenuCamera.gameObject.SetActive (true);
		SelectionCamera.gameObject.SetActive (false);
		DriveCamera.gameObject.SetActive (false);
		Rain.SetActive (false);
		Snow.SetActive (false);

		// Restart path. It restores the vehicle saved by Restart, skips the menu, and clears the
		// flag first so a later plain reload shows the menu. It then replays the saved level: for
		// example CurrentLevel 4 calls Level04.
		if(PlayerPrefs.GetInt("Restart") == 1)
		{
			PlayerPrefs.SetInt("Vehicle",PlayerPrefs.GetInt("CurrentVehicle"));
			MainMenuCamera.gameObject.SetActive (false);
			MainMenuVehicle.SetActive (false);
			MainMenuPanel.SetActive (false);
			VehicleSelectionAndUpgradePanel.SetActive (false);
			VehicleSelectionPanel.SetActive (false);
			PlayerPrefs.SetInt("Restart", 0);

			if(PlayerPrefs.GetInt("CurrentLevel")== 1)
			{
				Level01 ();
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")== 2)
			{
				Level02 ();
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")== 3)
			{
				Level03 ();
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")== 4)
			{
				Level04 ();
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")== 5)
			{
                Level05();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 6)
			{
                Level06();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 7)
			{
                Level07();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 8)
			{
                Level08();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 9)
			{
                Level09();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 10)
			{
                Level10();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 11)
			{
				Level11 ();
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")== 12)
			{
				Level12 ();
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")== 13)
			{
				Level13 ();
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")== 14)
			{
				Level14 ();
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")== 15)
			{
				Level15 ();
			}
}


		// Next-level path. It works like the restart path but plays the level after the saved one:
		// CurrentLevel 3 calls Level04, which then stores CurrentLevel 4.
		if (PlayerPrefs.GetInt ("NextLevel") == 1) 
		{
			PlayerPrefs.SetInt("Vehicle",PlayerPrefs.GetInt("CurrentVehicle"));
			MainMenuCamera.gameObject.SetActive (false);
			MainMenuVehicle.SetActive (false);
			MainMenuPanel.SetActive (false);
			VehicleSelectionAndUpgradePanel.SetActive (false);
			VehicleSelectionPanel.SetActive (false);
			PlayerPrefs.SetInt("NextLevel", 0);

			if(PlayerPrefs.GetInt("CurrentLevel")== 1)
			{
				Level02 ();
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")== 2)
			{
				Level03 ();
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")== 3)
			{
				Level04 ();
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")== 4)
			{
				Level05 ();
			}

			else if(PlayerPrefs.GetInt("CurrentLevel")== 5)
			{
                Level06();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 6)
			{
                Level07();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 7)
			{
                Level08();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 8)
			{
                Level09();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 9)
			{
                Level10();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 10)
			{
                Level11();
            }

			else if(PlayerPrefs.GetInt("CurrentLevel")== 11)
			{
				Level12 ();
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")== 12)
			{
				Level13 ();
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")== 13)
			{
				Level14 ();
			}
			else if(PlayerPrefs.GetInt("CurrentLevel")== 14)
			{
				Level15 ();
			}
		}
	}


	void Update () {

		// Two seconds of unscaled play after LevelOver, time and audio freeze. The timer is only
		// reset to 2 by the next Start.
		if (LevelOverBool) 
		{
			LevelOverTimer -= Time.deltaTime;
			if (LevelOverTimer <= 0) 
			{
				Time.timeScale = 0f;
				AudioListener.pause = true;
			}
		}

		// Level 15 is handled by no next-level case in Start, so its next button is hidden, and
		// shown again once another level is played.
		if (PlayerPrefs.GetInt ("CurrentLevel") == 15) {
			NextLevelButton.SetActive (false);
		} else {
			NextLevelButton.SetActive (true);
		}

		// Eases the selection camera toward a point 15 units behind the viewed vehicle, along the
		// camera's own forward axis, plus cameraOffset. At 60 fps the lerp factor is about 10/60 ≈
		// 0.17, so the camera covers about a sixth of the remaining gap each frame. This runs even
		// while the camera is inactive.
		SelectionCamera.transform.position = Vector3.Lerp (SelectionCamera.transform.position, Vehicles [activeObjectIdx].transform.position + -SelectionCamera.transform.forward * 15 + cameraOffset, Time.deltaTime * 10);

		// Losing all points ends the level. The once flag keeps this to a single call per scene
		// load.
		if (PointsSystem.totalPoints <= 0 && once) {
			LevelOver ();
			once = false;
		}
		// Read from PlayerPrefs every frame, so purchases and level rewards show at once.
		TotalPointsText.text = PlayerPrefs.GetInt ("TotalPoints").ToString ();

		// The countdown is shown floored, so 12.7 seconds displays as "12". After it reaches zero,
		// TimerBool stays true, so LevelOver is called again on every later frame. adBool keeps
		// the ad to one showing.
		if (TimerBool) 
		{
			pointsText.text = PointsSystem.totalPoints.ToString();
			timerText.text = Mathf.FloorToInt(Timer).ToString();
	
			Timer -= Time.deltaTime;
			if (Timer <= 0) {
				GameObject.Find ("GameManager").GetComponent<MVLSelection> ().LevelOver ();
			}
		}

		// After purchase the sides are switched on and the buy button hidden on every frame.
		if (PlayerPrefs.GetInt ("Truck02Sides") == 1) {
			Truck02Sides.SetActive (true);
			BuyTruck02SidesButton.SetActive (false);
		}
		// Vehicle 0 is always selectable. Vehicles 1 and 2 show their lock overlay until "Truck02"
		// or "Truck03" is 1. Any other index hides the lock overlays and the Select button.
		if(activeObjectIdx == 0)
			{
			Select.SetActive(true);
			Vehicle2Locked.SetActive(false);
			Vehicle3Locked.SetActive(false);
			}
			
		else if(activeObjectIdx == 1 && PlayerPrefs.GetInt("Truck02") == 0)
			{
			Vehicle2Locked.SetActive(true);
			Vehicle3Locked.SetActive(false);
			Select.SetActive(false);
			}
			
		else if(activeObjectIdx == 1 && PlayerPrefs.GetInt("Truck02") == 1)
			{
			Select.SetActive(true);
			Vehicle2Locked.SetActive(false);
			Vehicle3Locked.SetActive(false);
			}
			
		else if(activeObjectIdx == 2 && PlayerPrefs.GetInt("Truck03") == 0)
			{
			Vehicle3Locked.SetActive(true);
			Vehicle2Locked.SetActive(false);
			Select.SetActive(false);
			}
			
		else if(activeObjectIdx == 2 && PlayerPrefs.GetInt("Truck03") == 1)
			{
			Select.SetActive(true);
			Vehicle3Locked.SetActive(false);
			Vehicle2Locked.SetActive(false);
			}
		else
			{
			Select.SetActive(false);
			Vehicle2Locked.SetActive(false);
			Vehicle3Locked.SetActive(false);
			}

		// LevelComplete writes these keys. Finishing level k sets its key, which hides
		// LevelLocks[k-1]. Level 15 has no key or lock.
		if (PlayerPrefs.GetInt ("Level01") == 1) 
			{
			LevelLocks [0].SetActive (false);
			}
		else
			{
			LevelLocks [0].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level02") == 1) 
			{
			LevelLocks [1].SetActive (false);
			}
		else
			{
			LevelLocks [1].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level03") == 1) 
			{
			LevelLocks [2].SetActive (false);
			}
		else
			{
			LevelLocks [2].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level04") == 1) 
			{
			LevelLocks [3].SetActive (false);
			}
		else
			{
			LevelLocks [3].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level05") == 1) 
			{
			LevelLocks [4].SetActive (false);
			}
		else
			{
			LevelLocks [4].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level06") == 1) 
			{
			LevelLocks [5].SetActive (false);
			}
		else
			{
			LevelLocks [5].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level07") == 1) 
			{
			LevelLocks [6].SetActive (false);
			}
		else
			{
			LevelLocks [6].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level08") == 1) 
		{
			LevelLocks [7].SetActive (false);
		}
		else
			{
			LevelLocks [7].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level09") == 1) 
			{
			LevelLocks [8].SetActive (false);
			}
		else
			{
			LevelLocks [8].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level10") == 1) 
			{
			LevelLocks [9].SetActive (false);
			}
		else
			{
			LevelLocks [9].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level11") == 1) 
			{
			LevelLocks [10].SetActive (false);
			}
		else
			{
			LevelLocks [10].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level12") == 1) 
			{
			LevelLocks [11].SetActive (false);
			}
		else
			{
			LevelLocks [11].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level13") == 1) 
			{
			LevelLocks [12].SetActive (false);
			}
		else
			{
			LevelLocks [12].SetActive (true);
			}
			
		if (PlayerPrefs.GetInt ("Level14") == 1) 
			{
			LevelLocks [13].SetActive (false);
			}
		else
			{
			LevelLocks [13].SetActive (true);
			}
	}

	/// <summary>
	/// Moves from the main menu to vehicle selection and switches from the menu camera to the
	/// selection camera.
	/// </summary>
	public void Play ()
	{
		MainMenuPanel.SetActive (false);
		VehicleSelectionAndUpgradePanel.SetActive (true);
		VehicleSelectionPanel.SetActive (true);
		MainMenuCamera.gameObject.SetActive (false);
		SelectionCamera.gameObject.SetActive (true);
		MainMenuVehicle.SetActive (false);
	}

	/// <summary>
	/// Hides the level HUD, mutes audio and shows the ad if it is loaded and not yet shown since
	/// the last load. Only then does it freeze time.
	/// </summary>
	public void Pause()
	{
		LevelUIPanel.SetActive (false);
		LevelPausedPanel.SetActive (true);
		AudioListener.pause = true;
		if (adBool && Interstitial.IsLoaded()) {
			Interstitial.Show ();		
			adBool = false;
		}
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Undoes Pause. It also re-arms adBool and starts a fresh ad load for the next pause or level
	/// end.
	/// </summary>
	public void Resume()
	{
		Time.timeScale = 1f;
		LevelUIPanel.SetActive (true);
		LevelPausedPanel.SetActive (false);
		AudioListener.pause = false;
		adBool = true;
		Interstitial.LoadAd (request);
	}

	/// <summary>
	/// Stores the restart flag and the current vehicle, then reloads the scene so Start jumps back
	/// into CurrentLevel. LoadScene finishes on a later frame, so resetting timeScale after the
	/// call still applies, and Start resets it again anyway.
	/// </summary>
	public void Restart(){
		PlayerPrefs.SetInt ("Restart", 1);
		PlayerPrefs.SetInt ("CurrentVehicle", PlayerPrefs.GetInt ("Vehicle"));
		LevelOverPanel.SetActive (false);
		LevelPausedPanel.SetActive (false);
		LoadingScreenPanel.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Banks the points left at the finish. For example, 1200 stored plus 340 left gives 1540. It
	/// then marks the level done, which unlocks a lock icon in Update, shows the ad if allowed, and
	/// freezes time.
	/// </summary>
	public void LevelComplete()
	{
		AudioListener.pause = true;
		LevelUIPanel.SetActive (false);
		LevelCompletePanel.SetActive (true);
		Debug.Log ("AllPoints " + PlayerPrefs.GetInt ("TotalPoints") + " CurrentLevelPoints " + PointsSystem.totalPoints);
		PlayerPrefs.SetInt ("TotalPoints", PlayerPrefs.GetInt ("TotalPoints") + PointsSystem.totalPoints);
		if (PlayerPrefs.GetInt ("CurrentLevel") == 1) 
		{
			PlayerPrefs.SetInt ("Level01", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 2) 
		{
			PlayerPrefs.SetInt ("Level02", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 3) 
		{
			PlayerPrefs.SetInt ("Level03", 1);
		}
		if (PlayerPrefs.GetInt ("CurrentLevel") == 4) 
		{
			PlayerPrefs.SetInt ("Level04", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 5) 
		{
			PlayerPrefs.SetInt ("Level05", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 6) 
		{
			PlayerPrefs.SetInt ("Level06", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 7) 
		{
			PlayerPrefs.SetInt ("Level07", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 8) 
		{
			PlayerPrefs.SetInt ("Level08", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 9) 
		{
			PlayerPrefs.SetInt ("Level09", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 10) 
		{
			PlayerPrefs.SetInt ("Level10", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 11) 
		{
			PlayerPrefs.SetInt ("Level11", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 12) 
		{
			PlayerPrefs.SetInt ("Level12", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 13) 
		{
			PlayerPrefs.SetInt ("Level13", 1);
		}

		if (PlayerPrefs.GetInt ("CurrentLevel") == 14) 
		{
			PlayerPrefs.SetInt ("Level14", 1);
		}

		if (adBool && Interstitial.IsLoaded()) {
			Interstitial.Show ();
			adBool = false;
		}
		
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Same as Restart but sets the NextLevel flag, so Start plays the level after CurrentLevel.
	/// </summary>
	public void NextLevel()
	{
		PlayerPrefs.SetInt ("NextLevel", 1);
		PlayerPrefs.SetInt ("CurrentVehicle", PlayerPrefs.GetInt ("Vehicle"));
		LevelCompletePanel.SetActive (false);
		LevelOverPanel.SetActive (false);
		LevelPausedPanel.SetActive (false);
		LoadingScreenPanel.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Wraps forward. With three vehicles, 2 goes to 0.
	/// </summary>
	public void NextButton()
	{
		activeObjectIdx++;
		if(activeObjectIdx >= Vehicles.Length)
		{
			activeObjectIdx = 0;
		}
	}

	/// <summary>
	/// Wraps backward. With three vehicles, 0 goes to 2.
	/// </summary>
	public void PreviousButton()
	{
		activeObjectIdx--;
		if(activeObjectIdx < 0)
		{
			activeObjectIdx = Vehicles.Length- 1;
		}
	}

	/// <summary>
	/// LevelLoader must run first: it hides every vehicle and checkpoint and places the chosen
	/// vehicle. The level's time, points and weather come next, then CurrentLevel is stored for
	/// Restart, NextLevel and LevelComplete. Only the first cargo item of the chosen truck is
	/// shown.
	/// </summary>
	public void Level01()
	{
		LevelLoader (0);
		Timer = CurrentLevelTime [0];
		PointsSystem.totalPoints = CurrentLevelPoints [0];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 1);

		// Each block shows the first n cargo items of the chosen truck only. Cargo is never hidden
		// here, because the scene reload that starts each level resets it.
		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 1; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 1; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 1; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}
	/// <summary>
	/// Removes every Rigidbody constraint on the chosen vehicle, hides the tutorial and starts the
	/// countdown.
	/// </summary>
	public void StartButtonFunc()
	{
		Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<Rigidbody> ().constraints=RigidbodyConstraints.None;
		TutorialPanel.SetActive (false);
		TimerBool = true;
	}

	/// <summary>
	/// Same setup as Level01 for level 2, with two cargo items on every truck.
	/// </summary>
	public void Level02()
	{
		LevelLoader (1);
		Timer = CurrentLevelTime [1];
		PointsSystem.totalPoints = CurrentLevelPoints [1];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 2);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 2; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 2; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// From level 3 on, truck 0 stays at two cargo items while trucks 1 and 2 carry as many items
	/// as the level number.
	/// </summary>
	public void Level03()
	{
		LevelLoader (2);
		Timer = CurrentLevelTime [2];
		PointsSystem.totalPoints = CurrentLevelPoints [2];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 3);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 3; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 3; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 4: trucks 1 and 2 carry four items, truck 0 carries two.
	/// </summary>
	public void Level04()
	{
		LevelLoader (3);
		Timer = CurrentLevelTime [3];
		PointsSystem.totalPoints = CurrentLevelPoints [3];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 4);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 4; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 4; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 5: five items on trucks 1 and 2.
	/// </summary>
	public void Level05()
	{
		LevelLoader (4);
		Timer = CurrentLevelTime [4];
		PointsSystem.totalPoints = CurrentLevelPoints [4];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 5);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 5; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 5; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 6: six items on trucks 1 and 2.
	/// </summary>
	public void Level06()
	{
		LevelLoader (5);
		Timer = CurrentLevelTime [5];
		PointsSystem.totalPoints = CurrentLevelPoints [5];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 6);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 6; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 6; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 7: seven items on trucks 1 and 2.
	/// </summary>
	public void Level07()
	{
		LevelLoader (6);
		Timer = CurrentLevelTime [6];
		PointsSystem.totalPoints = CurrentLevelPoints [6];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 7);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 7; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 7; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 8: eight items on trucks 1 and 2.
	/// </summary>
	public void Level08()
	{
		LevelLoader (7);
		Timer = CurrentLevelTime [7];
		PointsSystem.totalPoints = CurrentLevelPoints [7];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 8);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 8; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 8; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 9: nine items on trucks 1 and 2.
	/// </summary>
	public void Level09()
	{

		LevelLoader (8);
		Timer = CurrentLevelTime [8];
		PointsSystem.totalPoints = CurrentLevelPoints [8];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 9);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 9; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 9; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 10: ten items on trucks 1 and 2.
	/// </summary>
	public void Level10()
	{
		LevelLoader (9);
		Timer = CurrentLevelTime [9];
		PointsSystem.totalPoints = CurrentLevelPoints [9];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 10);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 10; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 10; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 11: eleven items on trucks 1 and 2.
	/// </summary>
	public void Level11()
	{
		LevelLoader (10);
		Timer = CurrentLevelTime [10];
		PointsSystem.totalPoints = CurrentLevelPoints [10];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 11);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 11; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 11; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 12: twelve items, the most any level loads.
	/// </summary>
	public void Level12()
	{
		LevelLoader (11);
		Timer = CurrentLevelTime [11];
		PointsSystem.totalPoints = CurrentLevelPoints [11];
		Rain.SetActive (true);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 12);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 12; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 12; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 13 turns rain off. From here the cargo count stays at twelve.
	/// </summary>
	public void Level13()
	{

		LevelLoader (12);
		Timer = CurrentLevelTime [12];
		PointsSystem.totalPoints = CurrentLevelPoints [12];
		Rain.SetActive (false);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 13);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 12; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 12; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 14: no rain, twelve items on trucks 1 and 2.
	/// </summary>
	public void Level14()
	{
		LevelLoader (13);
		Timer = CurrentLevelTime [13];
		PointsSystem.totalPoints = CurrentLevelPoints [13];
		Rain.SetActive (false);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 14);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 12; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 12; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Level 15: no rain. Start has no next-level case for it, and LevelComplete writes no unlock
	/// key for it.
	/// </summary>
	public void Level15()
	{
		LevelLoader (14);
		Timer = CurrentLevelTime [14];
		PointsSystem.totalPoints = CurrentLevelPoints [14];
		Rain.SetActive (false);
		Snow.SetActive (false);
		TimerBool = true;
		PlayerPrefs.SetInt ("CurrentLevel", 15);

		if (PlayerPrefs.GetInt ("Vehicle") == 0) {
			for (int i = 0; i < 2; i++) {
				Truck01Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			for (int i = 0; i < 12; i++) {
				Truck02Cargo [i].SetActive (true);
			}
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			for (int i = 0; i < 12; i++) {
				Truck03Cargo [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Saves the viewed vehicle. Vehicles 0 and 2 go straight to level selection, while vehicle 1
	/// first opens its upgrade panel. Update hides Select for locked vehicles, so only owned ones
	/// reach this.
	/// </summary>
	public void SelectButton()
	{
		PlayerPrefs.SetInt ("Vehicle" ,activeObjectIdx);
		VehicleSelectionPanel.SetActive (false);

		if(activeObjectIdx == 0)
		{
			Vehicle02UpgradePanel.SetActive (false);
			Vehicle03UpgradePanel.SetActive (false);
			VehicleSelectionAndUpgradePanel.SetActive (false);
			LevelSelectionPanel.SetActive (true);
		}

		if(activeObjectIdx == 1)
		{
			Vehicle02UpgradePanel.SetActive (true);
		}

		if(activeObjectIdx == 2)
		{
			Vehicle02UpgradePanel.SetActive (false);
			Vehicle03UpgradePanel.SetActive (false);
			VehicleSelectionAndUpgradePanel.SetActive (false);
			LevelSelectionPanel.SetActive (true);
		}

	}

	/// <summary>
	/// Leaves the upgrade panel for level selection. If the sides were only shown as a preview and
	/// not bought, they are hidden again.
	/// </summary>
	public void NextToLevelSelectionFunc()
	{
		Vehicle02UpgradePanel.SetActive (false);
		Vehicle03UpgradePanel.SetActive (false);
		VehicleSelectionAndUpgradePanel.SetActive (false);
		LevelSelectionPanel.SetActive (true);
		if (PlayerPrefs.GetInt ("Truck02Sides") == 0) {
			Truck02Sides.SetActive (false);
		}
	}

	/// <summary>
	/// Costs 1500 points. For example, 1600 becomes 100 and "Truck02" is set to 1. With less than
	/// 1500, nothing is spent and the insufficient-points panel opens.
	/// </summary>
	public void BuyTruck02Func()
	{
		if(PlayerPrefs.GetInt("TotalPoints") >= 1500)
		{
			PlayerPrefs.SetInt ("Truck02",1);
			PlayerPrefs.SetInt ("TotalPoints", PlayerPrefs.GetInt("TotalPoints") - 1500);

		}

		else
		{
			InsufficientPointsPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Costs 2500 points and sets "Truck03" to 1. Otherwise it opens the insufficient-points panel.
	/// </summary>
	public void BuyTruck03Func()
	{
	 if(PlayerPrefs.GetInt("TotalPoints") >= 2500)
		{
			PlayerPrefs.SetInt ("Truck03",1);
			PlayerPrefs.SetInt ("TotalPoints", PlayerPrefs.GetInt("TotalPoints") - 2500);

		}

		else
		{
			InsufficientPointsPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Costs 500 points. Once "Truck02Sides" is 1, Update keeps the sides shown and the buy button
	/// hidden.
	/// </summary>
	public void BuyTruck02Sides()
	{
		if (PlayerPrefs.GetInt ("TotalPoints") >= 500) 
		{
			PlayerPrefs.SetInt ("Truck02Sides", 1);
			PlayerPrefs.SetInt ("TotalPoints", PlayerPrefs.GetInt ("TotalPoints") - 500);
		}

		else
		{
			InsufficientPointsPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Preview toggle: shows the sides and swaps which of the two buttons is visible.
	/// </summary>
	public void ShowSidesTruck02()
	{
		Truck02Sides.SetActive (true);
		ShowSidesTruck02Button.SetActive (false);
		HideSidesTruck02Button.SetActive (true);
	}

	/// <summary>
	/// Reverse of ShowSidesTruck02.
	/// </summary>
	public void HideSidesTruck02()
	{
		Truck02Sides.SetActive (false);
		ShowSidesTruck02Button.SetActive (true);
		HideSidesTruck02Button.SetActive (false);
		
	}

	public void OkButtonFunc()
	{
		InsufficientPointsPanel.SetActive (false);
	}

	/// <summary>
	/// Returns from vehicle or level selection to the main menu, restoring the menu camera and
	/// display vehicle.
	/// </summary>
	public void BackToMainMenuFunc()
	{
		MainMenuPanel.SetActive (true);
		VehicleSelectionPanel.SetActive (false);
		Vehicle02UpgradePanel.SetActive (false);
		Vehicle03UpgradePanel.SetActive (false);
		LevelSelectionPanel.SetActive (false);
		VehicleSelectionAndUpgradePanel.SetActive (false);
		MainMenuCamera.gameObject.SetActive (true);
		SelectionCamera.gameObject.SetActive (false);
		MainMenuVehicle.SetActive (true);
	}

	public void BackToVehicleSelectionFunc()
	{
		VehicleSelectionAndUpgradePanel.SetActive (true);
		VehicleSelectionPanel.SetActive (true);
		LevelSelectionPanel.SetActive (false);
	}

	/// <summary>
	/// Prepares one level. It hides all vehicles and checkpoint pairs, shows the pair at
	/// IndexPoint, and moves the saved vehicle onto the start checkpoint's position and rotation.
	/// It then binds the drive camera to that vehicle with the distance and height from its
	/// RCCCarCameraConfig. Finally it enables control and calls KillOrStartEngine on an engine that
	/// Awake left stopped.
	/// </summary>
	void LevelLoader(int IndexPoint)
	{
		for (int i = 0; i < Vehicles.Length; i++) {
			Vehicles [i].SetActive (false);
		}
		for (int i = 0; i < StartCheckpoints.Length; i++) {
			StartCheckpoints [i].SetActive (false);
			FinishCheckpoints [i].SetActive (false);
		}
		LevelSelectionPanel.SetActive (false);
		SelectionCamera.gameObject.SetActive (false);
		LevelUIPanel.SetActive (true);
		StartCheckpoints [IndexPoint].SetActive (true);
		FinishCheckpoints [IndexPoint].SetActive (true);
		Vehicles [PlayerPrefs.GetInt ("Vehicle")].transform.position = StartCheckpoints [IndexPoint].transform.position;
		Vehicles [PlayerPrefs.GetInt ("Vehicle")].transform.rotation = StartCheckpoints [IndexPoint].transform.rotation;
		Vehicles [PlayerPrefs.GetInt ("Vehicle")].SetActive (true);
		DriveCamera.gameObject.SetActive (true);
		DriveCamera.GetComponent<RCCCarCamera> ().playerCar = Vehicles [PlayerPrefs.GetInt ("Vehicle")].transform;
		DriveCamera.GetComponent<RCCCarCamera> ().distance = Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarCameraConfig> ().distance;
		DriveCamera.GetComponent<RCCCarCamera> ().height = Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarCameraConfig> ().height;
		Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().canControl = true;
		Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
	}

	/// <summary>
	/// Quits the application after the exit confirmation.
	/// </summary>
	public void Yes()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Cancels the exit confirmation and shows the main menu again.
	/// </summary>
	public void No()
	{
		MainMenuPanel.SetActive (true);
		ExitConformationPanel.SetActive (false);
	}

	/// <summary>
	/// Reloads the scene with neither flag set, so Start shows the main menu. Start also restores
	/// timeScale and audio.
	/// </summary>
	public void MainMenu()
	{
		LevelPausedPanel.SetActive (false);
		LevelCompletePanel.SetActive (false);
		LevelOverPanel.SetActive (false);
		LoadingScreenPanel.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}

	/// <summary>
	/// Shows the level-over panel and the ad if allowed. The time freeze comes two seconds later
	/// from Update via LevelOverBool.
	/// </summary>
	public void LevelOver()
	{
		LevelOverBool = true;
		LevelUIPanel.SetActive (false);
		LevelOverPanel.SetActive (true);
		if (adBool && Interstitial.IsLoaded()) {
			Interstitial.Show ();
			adBool = false;
		}
	}

	/// <summary>
	/// Cycles the control scheme 0, 1, 2 and back to 0 on each press, applying it to the chosen
	/// vehicle. It also saves DefaultControl so the next Start applies the same scheme.
	/// </summary>
	public void ChangeControlsFunc()
	{
		if (counter == 0) 
		{
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = true;
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			PlayerPrefs.SetInt ("DefaultControl", 0);
			counter++;
		} 
		else if (counter == 1) 
		{
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
			PlayerPrefs.SetInt ("DefaultControl", 1);
			counter++;
		}
		else if(counter == 2)
		{
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().useAccelerometerForSteer = false;
			Vehicles [PlayerPrefs.GetInt ("Vehicle")].GetComponent<RCCCarControllerV2> ().steeringWheelControl = true;
			PlayerPrefs.SetInt ("DefaultControl", 2);
			counter = 0;
		}
	}

	/// <summary>
	/// Opens the game's store page.
	/// </summary>
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplegames.CargoTruckMountainDriveSim");
	}

	/// <summary>
	/// Swaps the main menu for the exit confirmation, which is answered by Yes or No.
	/// </summary>
	public void ExitFunc()
	{
		MainMenuPanel.SetActive (false);
		ExitConformationPanel.SetActive (true);
	}

	/// <summary>
	/// Shows the help panel together with the level HUD and hides the main menu. BackFromHelpFunc
	/// reverses all three.
	/// </summary>
	public void HelpButtonFunc()
	{
		HelpPanel.SetActive (true);
		LevelUIPanel.SetActive (true);
		MainMenuPanel.SetActive (false);
	}

	public void BackFromHelpFunc()
	{
		HelpPanel.SetActive (false);
		LevelUIPanel.SetActive (false);
		MainMenuPanel.SetActive (true);
	}
}

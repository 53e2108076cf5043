// The example host: plays the engine's part for the game. It builds the game's scene in code,
// runs the frames through the Unity stand-in, and turns typed lines into button clicks, trigger
// contacts and a printout of the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Set by the handler Main registers on Application.quitting; it ends the input loop and any
	/// frames Step has left.
	/// </summary>
	static bool quit;

	static void Main ()
	{
		Application.quitting += () => quit = true;
		Start ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null)
		{
			Step (line);
		}
	}

	public static void Start ()
	{
		// With one scene at build index 0, every scene load rebuilds it: Engine.Load clears the
		// old objects, calls BuildScene, then sends Awake and Start.
		Engine.Scenes = new Action[] { BuildScene };
		Engine.Load (0);
	}

	/// <summary>
	/// One typed line, then a frame; "wait SECONDS" runs that many seconds of frames, and "show"
	/// prints the screen after its frame.
	/// </summary>
	public static void Step (string line)
	{
		// Found afresh each step because a scene load replaces the GameManager.
		MVLSelection game = GameObject.Find ("GameManager").GetComponent<MVLSelection> ();
		line = line.Trim ();
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length == 2 ? words [1] : null;
		int frames = 1;
		if (words.Length == 2 && words [0] == "wait" && float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			// At 60 frames a second, "wait 0.5" runs 30 frames and "wait 29.5" runs 1770; a number
			// that doesn't parse makes the line unknown, and it still gets one frame.
			frames = (int) Math.Round (seconds / Engine.FrameTime);
		}
		else if (words.Length == 2 && words [0] == "touch" && GameObject.Find (argument)?.GetComponent<Collider> () is Collider other)
		{
			// Goes to the truck at the stored "Vehicle" index, 0 when unset; a target that is
			// inactive or has no Collider falls through to "Unknown".
			game.Vehicles [PlayerPrefs.GetInt ("Vehicle")].SendMessage ("OnTriggerEnter", other);
		}
		else if (words.Length == 1 && typeof (MVLSelection).GetMethod (line, Type.EmptyTypes)?.DeclaringType == typeof (MVLSelection))
		{
			game.gameObject.SendMessage (line);
		}
		else if (line != "show")
		{
			Console.WriteLine ("Unknown: " + line);
		}
		for (int i = 0; i < frames && !quit; i++)
		{
			Engine.Frame ();
		}
		if (line == "show")
		{
			Show (game);
		}
	}

	static void Show (MVLSelection game)
	{
		Console.WriteLine ("Active: " + string.Join (", ", Engine.Objects.Where (o => o.activeSelf).Select (o => o.name)));
		Console.WriteLine ("TotalPointsText: " + game.TotalPointsText.text + ", pointsText: " + game.pointsText.text + ", timerText: " + game.timerText.text);
		// Sends OnGUI, whose GUI.Box and GUI.Label calls print their text.
		Engine.Draw ();
		Console.WriteLine ("Time.timeScale: " + Time.timeScale + ", audio paused: " + AudioListener.pause);
	}

	/// <summary>
	/// The game's scene: the GameManager with every public field of MVLSelection filled.
	/// </summary>
	public static void BuildScene ()
	{
		MVLSelection game = new GameObject ("GameManager").AddComponent<MVLSelection> ();
		GameObject pickup = new GameObject ("JewelPickup");
		pickup.AddComponent<Collider> ();
		// Shared by all three trucks' Jewel scripts; its Collider is what "touch JewelPickup"
		// passes to OnTriggerEnter.
		pickup.transform.position = new Vector3 (5, 0, 40);
		game.Vehicles = new GameObject[3];
		for (int i = 0; i < game.Vehicles.Length; i++)
		{
			GameObject truck = new GameObject ("Truck0" + (i + 1));
			// Trucks stand 10 apart on x, so index 2 is at (20, 0, 0).
			truck.transform.position = new Vector3 (i * 10, 0, 0);
			truck.AddComponent<RCCCarControllerV2> ();
			RCCCarCameraConfig config = truck.AddComponent<RCCCarCameraConfig> ();
			// These values differ per truck, so the drive camera's copies show which truck they
			// came from.
			config.distance = 8 + i * 2;
			config.height = 3 + i;
			truck.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			truck.AddComponent<Collider> ();
			truck.AddComponent<HUD> ();
			truck.AddComponent<Jewel> ().jewel_pickup = pickup;
			game.Vehicles [i] = truck;
		}
		game.Truck01Cargo = Objects ("Truck01Cargo", 2, false);
		game.Truck02Cargo = Objects ("Truck02Cargo", 12, false);
		game.Truck03Cargo = Objects ("Truck03Cargo", 12, false);
		// Level n uses index n - 1, e.g. StartCheckpoint00 for level 1; only 14 level locks are
		// made.
		game.StartCheckpoints = Objects ("StartCheckpoint", 15, true);
		game.FinishCheckpoints = Objects ("FinishCheckpoint", 15, true);
		game.LevelLocks = Objects ("LevelLock", 14, true);
		game.CurrentLevelTime = new int[15];
		game.CurrentLevelPoints = new int[15];
		for (int i = 0; i < 15; i++)
		{
			float angle = i * 0.1f;
			game.StartCheckpoints [i].transform.position = new Vector3 (100 * i, 0, 50);
			// A unit quaternion turning 2 * angle radians about y, so each start faces its own
			// way.
			game.StartCheckpoints [i].transform.rotation = new Quaternion (0, MathF.Sin (angle), 0, MathF.Cos (angle));
			game.FinishCheckpoints [i].transform.position = new Vector3 (100 * i, 0, 550);
			game.FinishCheckpoints [i].AddComponent<Collider> ();
			// Level 4 (i = 3) gets 90 seconds and 650 points.
			game.CurrentLevelTime [i] = 60 + 10 * i;
			game.CurrentLevelPoints [i] = 500 + 50 * i;
		}
		string[] hidden = { "Vehicle02UpgradePanel", "Vehicle03UpgradePanel", "VehicleSelectionAndUpgradePanel", "LevelUIPanel", "InsufficientPointsPanel", "HelpPanel" };
		// Each public GameObject field that is still null gets an object named after it, which
		// lets later code find it by that name; it is active unless listed in hidden.
		foreach (FieldInfo field in typeof (MVLSelection).GetFields ())
		{
			if (field.FieldType == typeof (GameObject) && field.GetValue (game) == null)
			{
				GameObject made = new GameObject (field.Name);
				made.SetActive (!hidden.Contains (field.Name));
				field.SetValue (game, made);
			}
			else if (field.FieldType == typeof (Camera) || field.FieldType == typeof (Text))
			{
				GameObject made = new GameObject (field.Name);
				field.SetValue (game, field.FieldType == typeof (Camera) ? made.AddComponent<Camera> () : made.AddComponent<Text> ());
			}
		}
		// Must follow the loop, which creates DriveCamera's object.
		game.DriveCamera.gameObject.AddComponent<RCCCarCamera> ();
		// Placed away from every truck, so its move towards the chosen one shows.
		game.SelectionCamera.transform.position = new Vector3 (0, 5, -30);
	}

	static GameObject[] Objects (string name, int count, bool active)
	{
		GameObject[] made = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			made [i] = new GameObject (name + i.ToString ("00"));
			made [i].SetActive (active);
		}
		return made;
	}
}

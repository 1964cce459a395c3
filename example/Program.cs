// Console host: does the engine's part (the scenes, the frames, the player's taps, collisions and triggers).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// LayOut clears both and then sets at most one: gui for the menu, game for gameplay, and neither
// on the splash. The command loop taps whichever is set, and Status reads them to tell which scene
// is up.
GUI_manager gui = null;
Game_manager game = null;
RCC_Camera cam = null;
GameObject levels = null;

GameObject Make (string name, string tag = "Untagged", GameObject parent = null, bool active = true) {
	var o = new GameObject (name, tag, parent);
	o.SetActive (active);
	return o;
}

GameObject Place (string name, GameObject parent, float x, float z, string tag = "Untagged") {
	var o = Make (name, tag, parent);
	o.transform.position = new Vector3 (x, 0, z);
	return o;
}

GameObject Walker (string tag) {
	var o = Make (tag, tag);
	o.AddComponent<Animator> ();
	return o;
}

// Runs from SceneManager.LoadScene after every object has been cleared, so each scene is rebuilt
// from scratch. The tags given here are the ones the game's scripts and the console commands look
// up.
void LayOut (string scene) {
	gui = null;
	game = null;
	if (scene == "Loading") Make ("splash").AddComponent<next> ();
	if (scene == "Main Menu") {
		gui = Make ("GUI_manager").AddComponent<GUI_manager> ();
		gui.Panels = new[] { "menu", "levels", "quit", "loading" }.Select (n => Make (n)).ToArray ();
		gui.SoundBtn = new[] { Make ("sound_on"), Make ("sound_off") };
		levels = Make ("Levels", "Levels", gui.Panels[1]);
		for (int i = 1; i <= 15; i++) Make ("level " + i, parent: levels).AddComponent<Button> ().interactable = false;
	}
	if (scene == "GamePlay") {
		game = Make ("Game_manager").AddComponent<Game_manager> ();
		// Each level i puts its spawns at z = 100·i, so level 10's car starts at (0, 0, 1000). The
		// level objects start inactive.
		game.levels_load = Enumerable.Range (1, 15).Select (i => {
			var level = Make ("level " + i, active: false);
			Place ("car spawn", level, 0, 100 * i);
			Place ("man spawn", level, -5, 100 * i);
			Place ("woman spawn", level, 5, 100 * i);
			return level;
		}).ToArray ();
		game.vehicles = new[] { "taxi", "cab", "bus" }.Select (n => {
			var car = Make (n, "Player_tag", active: false);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Vehicle_Script> ().player = car;
			return car;
		}).ToArray ();
		game.panels = new[] { "complete", "fail", "pause", "hud" }.Select (n => Make (n)).ToArray ();
		game.passengers = new[] { Walker ("Start_Mpass"), Walker ("Start_Fpass") };
		game.damage = Make ("damage").AddComponent<Slider> ();
		game.timeShow = Make ("timeShow").AddComponent<Text> ();
		Walker ("End_Mpass");
		Walker ("End_Fpass");
		Place ("FpointM", null, 0, 2000, "FpointM");
		Place ("FpointF", null, 2, 2000, "FpointF");
		Place ("finish_line", null, 0, 2010, "finish_lineTag");
		// Each trigger or obstacle is tagged with its own name, which is how the hit and enter
		// commands find it.
		foreach (var t in new[] { "start_anim_tag", "StartPoint_StopTag", "pass_hitTag", "endPoint_trigger", "start_snow", "stop_snow", "side_way" }) Make (t, t).AddComponent<BoxCollider> ();
		cam = Make ("camera", "RCC_cam_tag").AddComponent<RCC_Camera> ();
		Make ("camera_snow", "camera_snow").AddComponent<ParticleSystem> ();
		Make ("passengers").AddComponent<Passenger_script> ();
	}
}

string Names (params GameObject[][] groups) {
	return string.Join (" ", groups.SelectMany (g => g).Where (o => o.activeSelf).Select (o => o.name));
}

string Status () {
	// Children are counted from zero, so level i's button is child i - 1. The list after "open"
	// holds the levels whose buttons are interactable.
	if (gui != null) return "Main Menu: " + Names (gui.Panels, gui.SoundBtn) + " | open" + string.Concat (Enumerable.Range (1, 15).Where (i => levels.transform.GetChild (i - 1).GetComponent<Button> ().interactable).Select (i => " " + i));
	if (game == null) return "Loading:";
	var settings = RCC_Settings.Instance;
	// The car name comes out empty while the camera follows no car.
	var car = cam.playerCar?.gameObject;
	return "GamePlay: " + Names (game.panels) + " | car " + car?.name + " | time " + game.timeShow.text + " | damage " + game.damage.value
		+ " | steer " + (settings.useSteeringWheelForSteering ? "wheel" : settings.useAccelerometerForSteering ? "tilt" : "buttons")
		+ (car != null && car.GetComponent<Rigidbody> ().isKinematic ? " | held" : "")
		+ (GameObject.FindGameObjectWithTag ("camera_snow").GetComponent<ParticleSystem> ().isPlaying ? " | snow" : "")
		+ (AudioListener.pause ? " | muted" : "");
}

GameObject Find (string tag) {
	var o = GameObject.FindGameObjectWithTag (tag);
	if (o == null) Console.WriteLine ("no active object tagged " + tag);
	return o;
}

SceneManager.scenes = new[] { "Loading", "Main Menu", "GamePlay" };
SceneManager.sceneLoaded = LayOut;
SceneManager.LoadScene (0);
for (string line; (line = Console.ReadLine ()) != null; ) {
	var w = line.Split (' ');
	MonoBehaviour manager = gui ?? (MonoBehaviour)game;
	if (w[0] == "wait") {
		// Seconds become 0.02 s frames, rounded, so wait 5.1 runs 255 frames and a wait under 0.01
		// runs none.
		for (int n = (int)Math.Round (double.Parse (w[1], CultureInfo.InvariantCulture) / 0.02); n > 0; n--) SceneManager.RunFrame (0.02f);
	} else if (w[0] == "tap" && manager?.GetType ().GetMethod (w[1]) == null) {
		Console.WriteLine ("no method " + w[1] + " on this scene's manager");
	} else if (w[0] == "tap") {
		// The argument, if any, is sent as an int when it parses and as the raw word otherwise.
		// One frame then runs so the change shows in the status line.
		manager.gameObject.SendMessage (w[1], w.Length < 3 ? null : int.TryParse (w[2], out int number) ? number : w[2]);
		SceneManager.RunFrame (0.02f);
	} else if (w[0] == "where" && Find (w[1]) is GameObject found) {
		Console.WriteLine (w[1] + " at " + found.transform.position);
	} else if ((w[0] == "hit" || w[0] == "enter") && Find (w[1]) is GameObject other && Find ("Player_tag") is GameObject car) {
		car.SendMessage (w[0] == "hit" ? "OnCollisionEnter" : "OnTriggerEnter", w[0] == "hit" ? new Collision { gameObject = other } : other.GetComponent<Collider> ());
		SceneManager.RunFrame (0.02f);
	}
	// A status line follows every input line, unknown commands included.
	Console.WriteLine (Status ());
}

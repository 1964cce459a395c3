/*
 * Runs the built console host as a child process, feeds it a script of commands and checks that
 * the given lines appear in its output in order. Plays closes standard input so the host's read
 * loop ends. Other lines may come between the expected ones. Menu and Level1 are shared command
 * prefixes, and Hud is the status line of a fresh level-1 run.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class GameTests {
	/// <summary>
	/// 5.1 s clears the splash, which the first test shows is still up at 4.9 s.
	/// </summary>
	const string Menu = "wait 5.1\n";
	const string Level1 = Menu + "tap Levels_show 1\nwait 3.1\n";
	const string Hud = "GamePlay: hud | car taxi | time 80 | damage 100 | steer buttons";

	static string[] Plays (string input, params string[] expected) {
		var host = Process.Start (new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true });
		host.StandardInput.Write (input);
		host.StandardInput.Close ();
		string[] output = host.StandardOutput.ReadToEnd ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
		int at = 0;
		foreach (string line in expected) {
			// Each expected line is searched for from just after the previous match. A miss gives
			// -1 + 1 = 0 and fails the assert; matches at 0 and then 3 leave at = 4.
			at = Array.IndexOf (output, line, at) + 1;
			Assert.True (at > 0, "missing, in this order: " + line + "\n" + string.Join ("\n", output));
		}
		return output;
	}

	[Fact]
	public void SplashOpensTheMenuAfterFiveSeconds () {
		Plays ("wait 4.9\nwait 0.2\n", "Loading:", "Main Menu: menu sound_on | open");
	}

	[Fact]
	public void MenuButtons () {
		var output = Plays (Menu + "tap OnPlay\ntap OnBack\ntap OnQuit\ntap OnQuit_No\ntap RateUs\ntap OnQuit\ntap OnQuit_yes\ntap OnPlay\n",
			"Main Menu: levels sound_on | open 1", "Main Menu: menu sound_on | open 1", "Main Menu: quit sound_on | open 1", "Main Menu: menu sound_on | open 1",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.taxistunt", "Main Menu: quit sound_on | open 1");
		// The last line is the status after the second OnQuit, so neither OnQuit_yes nor the later
		// OnPlay printed one: the host stopped there.
		Assert.Equal ("Main Menu: quit sound_on | open 1", output[^1]);
	}

	[Fact]
	public void SoundSwitchCarriesIntoGamePlay () {
		// An argument other than Soundon or Soundoff leaves the switch as it was. The muted state
		// carries into gameplay.
		Plays (Menu + "tap OnSound Soundon\ntap OnSound Soundoff\ntap OnSound loud\ntap OnSound Soundon\ntap OnSound loud\ntap Levels_show 1\nwait 3.1\n",
			"Main Menu: menu sound_off | open", "Main Menu: menu sound_on | open", "Main Menu: menu sound_on | open",
			"Main Menu: menu sound_off | open", "Main Menu: menu sound_off | open", Hud + " | muted");
	}

	[Theory]
	[InlineData (1, "taxi", "100.00")]
	[InlineData (10, "cab", "1000.00")]
	[InlineData (11, "bus", "1100.00")]
	public void ChoosingALevelStartsItWithItsCarAtItsSpawn (int level, string car, string spawn) {
		// Loading still shows at 2.9 s and gameplay at 3.1 s. The car sits at its level's spawn,
		// and one more second takes the timer from 80 to 79.
		Plays (Menu + "tap OnPlay\ntap Levels_show " + level + "\nwait 2.9\nwait 0.2\nwhere Player_tag\nwait 1\n",
			"Main Menu: levels sound_on | open 1", "Ad: AppLovin/StartApp", "Main Menu: loading sound_on | open 1", "Main Menu: loading sound_on | open 1",
			"GamePlay: hud | car " + car + " | time 80 | damage 100 | steer buttons", "Player_tag at (0.00, 0.00, " + spawn + ")",
			"GamePlay: hud | car " + car + " | time 79 | damage 100 | steer buttons");
	}

	[Fact]
	public void PickUpHoldsTheCarUntilThePassengersBoard () {
		// The car is held while the female passenger walks one unit in a second. Hitting the male
		// passenger releases the car, after which neither passenger is found as active.
		Plays (Level1 + "enter start_anim_tag\nwhere Start_Fpass\nwait 1\nwhere Start_Fpass\nhit Start_Mpass\nwhere Start_Mpass\nwhere Start_Fpass\n",
			"destory car", Hud + " | held", "Start_Fpass at (4.98, 0.00, 100.00)", "Start_Fpass at (3.98, 0.00, 100.00)",
			"Collision Detection.......", "GamePlay: hud | car taxi | time 79 | damage 100 | steer buttons",
			"no active object tagged Start_Mpass", "no active object tagged Start_Fpass");
	}

	[Fact]
	public void DropOffCompletesTheLevelAndOpensTheNext () {
		// The drop-off passenger walks one unit along z in a second. Completing level 1 and
		// pressing next opens level 2 in the menu.
		Plays (Level1 + "enter endPoint_trigger\nwhere End_Mpass\nwait 1\nwhere End_Mpass\nhit End_Mpass\ntap Next_game\nwait 0.1\n",
			"check trigger end!!!", "End_Mpass at (0.00, 0.00, 2000.02)", "End_Mpass at (0.00, 0.00, 2001.02)", "Level Complete", "Ad: AppLovin/StartApp",
			"GamePlay: complete | car taxi | time 79 | damage 100 | steer buttons | held", "Main Menu: levels sound_on | open 1 2");
	}

	[Fact]
	public void LevelFails () {
		// However long the wait after time runs out, the fail ad shows only once.
		var output = Plays (Level1 + "wait 78\nwait 2\nwait 200\n", "GamePlay: hud | car taxi | time 2 | damage 100 | steer buttons", "Ad: Heyzap", "GamePlay: fail | car taxi | time 0 | damage 100 | steer buttons");
		Assert.Single (output, line => line == "Ad: Heyzap");
		Plays (Level1 + "hit pass_hitTag\nwait 1.1\n", Hud, "Ad: Heyzap", "GamePlay: fail | car taxi | time 79 | damage 100 | steer buttons");
		// Each side_way hit costs 20 damage. The fifth hit, at 20, reaches 0 and fails the level.
		Plays (Level1 + "hit side_way\nhit side_way\nhit side_way\nhit side_way\nwait 1.1\nhit side_way\nwait 1.1\n",
			"GamePlay: hud | car taxi | time 80 | damage 80 | steer buttons", "GamePlay: hud | car taxi | time 80 | damage 60 | steer buttons",
			"GamePlay: hud | car taxi | time 80 | damage 40 | steer buttons", "GamePlay: hud | car taxi | time 80 | damage 20 | steer buttons",
			"GamePlay: hud | car taxi | time 79 | damage 20 | steer buttons", "Level fail", "Ad: Heyzap", "GamePlay: fail | car taxi | time 78 | damage 0 | steer buttons");
	}

	[Fact]
	public void SnowStartsAndStops () {
		Plays (Level1 + "enter start_snow\nenter stop_snow\n", Hud + " | snow", Hud);
	}

	[Fact]
	public void PauseRestartAndHome () {
		// The timer stays at 78 from pause to resume. Restart gives a fresh Hud, and home returns
		// through the splash to the menu.
		Plays (Level1 + "hit side_way\nwait 2\ntap Pause_game\ntap Resume_game\ntap Restart_game\nwait 0.1\ntap Home_game\nwait 5.1\n",
			"Ad: Unity Ads", "GamePlay: pause | car taxi | time 78 | damage 80 | steer buttons", "GamePlay: hud | car taxi | time 78 | damage 80 | steer buttons",
			Hud, "Loading:", "Main Menu: menu sound_on | open");
	}

	[Fact]
	public void ControlSwitchCyclesTheSteering () {
		// The last four output lines must read buttons, wheel, tilt, buttons in that order.
		Assert.Equal (new[] { Hud, Hud.Replace ("buttons", "wheel"), Hud.Replace ("buttons", "tilt"), Hud },
			Plays (Level1 + "tap ControlSwitch\ntap ControlSwitch\ntap ControlSwitch\ntap ControlSwitch\n")[^4..]);
	}
}

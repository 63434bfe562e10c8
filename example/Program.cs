using System;
using System.Linq;
using ControlFreak2;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: stores the level and helicopter as the level menu would, loads
/// scene 1 and plays the level as a player would, printing what the screen shows.
/// Usage: dotnet run --project example -- LEVEL VEHICLE
/// </summary>
public static class Program
{
	static readonly string[] PanelNames = { "flight HUD", "pause", "complete", "fail", "start", "5", "HUD extras", "attaching" };
	static GameController game;
	static Rigidbody body;
	static string phase = "throttle up";

	public static int Main(string[] args)
	{
		PlayerPrefs.SetInt("Selectedlevel", args.Length > 0 ? int.Parse(args[0]) : 0);
		PlayerPrefs.SetInt("Vehicle", args.Length > 1 ? int.Parse(args[1]) : 0);
		Application.scenes[1] = GameScene.Build;
		PlayerLoop.Load(1);
		PlayerLoop.Run(PlayerLoop.frameTime);
		game = GameController._instance;
		body = game.Helicopter[game.HeliSelected].GetComponent<Rigidbody>();
		Show("scene loaded: " + game.Objectivetext.text);

		while (!game.Panels[4].activeSelf) PlayerLoop.Run(0.5f);
		Show("intro over");
		game.StartGame();
		Show("clicked Start");

		Vector3 pad = GameObject.Find("Completetriger").transform.position;
		string step = "";
		bool attached = false;
		for (int tick = 0; tick < 1200 && !game.Panels[2].activeSelf && !game.Panels[3].activeSelf; tick++)
		{
			string next = Fly(pad);
			if (game.bucketattached != attached) next = game.bucketattached ? "cage hooked on the rope" : "cage let go";
			if (next != step || tick % 20 == 0) Show(next);
			step = next;
			attached = game.bucketattached;
			PlayerLoop.Run(0.1f);
		}
		if (game.Panels[3].activeSelf)
		{
			Show("level failed");
			return 1;
		}
		Show("level complete");
		Console.WriteLine("Score " + game.Scoretext.text + ", Time taken " + game.TimeTakentext.text + ", Total score " + game.TotalScoretext.text + ", Levelunlocked " + PlayerPrefs.GetInt("Levelunlocked"));
		return game.Panels[2].activeSelf ? 0 : 1;
	}

	// One tenth of a second of the player's hands on the stick: throttle up, turn to the pad, fly
	// there nose down, let go to slow down, and set down on it.
	static string Fly(Vector3 pad)
	{
		Transform chopper = body.transform;
		Vector3 toPad = pad - chopper.position;
		toPad.y = 0;
		Vector3 forward = chopper.rotation * Vector3.forward;
		float turn = (float)((Math.Atan2(toPad.x, toPad.z) - Math.Atan2(forward.x, forward.z)) * Mathf.Rad2Deg + 540) % 360 - 180;
		float speed = body.velocity.x * forward.x + body.velocity.z * forward.z;
		float vertical = 0, pitch = 0, roll = 0, yaw = 0;
		if (body.isKinematic) phase = "parked";
		else if (phase == "throttle up" && chopper.position.y >= 8) phase = "turn to the pad";
		else if (phase == "turn to the pad" && Math.Abs(turn) < 5) phase = "fly to the pad";
		else if (phase == "fly to the pad" && toPad.magnitude < 3.5f && body.velocity.magnitude < 1.2f) phase = "set down on the pad";
		if (phase == "throttle up") vertical = 0.45f;
		else if (phase == "turn to the pad") yaw = turn > 0 ? 0.35f : -0.35f;
		else if (phase == "fly to the pad")
		{
			// Nose down while slower than wanted; let go to slow down, since the scripts level
			// the nose only while the stick is released.
			float pitchAngle = chopper.GetComponent<ChopperController>().pitchAngle;
			pitch = speed < Math.Min(toPad.magnitude * 0.6f, 5) && pitchAngle > -3 ? 0.1f : 0;
			roll = Math.Abs(turn) > 2 && toPad.magnitude > 8 ? (turn > 0 ? 0.08f : -0.08f) : 0;
		}
		else if (phase == "set down on the pad") vertical = body.velocity.y > -2 ? -0.01f : 0;
		CF2Input.SetAxis("Vertical", vertical);
		CF2Input.SetAxis("Mouse Y", pitch);
		CF2Input.SetAxis("Mouse X", roll);
		CF2Input.SetAxis("Horizontal", yaw);
		return phase;
	}

	static void Show(string step)
	{
		Console.WriteLine("[" + Time.time.ToString("0.0") + " s] " + step + " | helicopter at " + body.transform.position);
		Console.WriteLine("  panels: " + string.Join(", ", Enumerable.Range(0, game.Panels.Length).Where(i => game.Panels[i].activeSelf).Select(i => PanelNames[i])));
		Console.WriteLine("  timer " + game.Timetext.text + " | parking bar " + (game.parkingslider.gameObject.activeSelf ? game.parkingslider.fillAmount.ToString("0.00") : "hidden")
			+ " | dashboard: " + string.Join(", ", new[] { game.HeliDashboardAltitude, game.HeliDashboardAirSpeed, game.HeliDashboardGyroscopeDegree, game.HeliDashboardPitchDegree, game.HeliDashboardYawTorque, game.HeliDashboardRollTorque }.Select(t => t.text.Replace("\n", " "))));
		if (game.Cagepos[0].activeSelf) Console.WriteLine("  cage at " + game.Cagepos[0].transform.position + ", rope point at " + game.ropes[game.HeliSelected].transform.position + (game.bucketattached ? ", on the rope" : ""));
		if (Screen.shown.Count > 0) Console.WriteLine("  screen: " + string.Join("; ", Screen.shown));
	}
}

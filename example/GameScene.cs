using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 1, the game scene, built in code as Unity would load it from the scene file: each object
/// with its scripts and the fields the scripts read. Art and sound are blank placeholders.
/// </summary>
public static class GameScene
{
	public static readonly Vector3[] PadPositions = { new Vector3(30, 0, 60), new Vector3(-40, 0, 50) };

	public static void Build()
	{
		GameObject gameControllerObject = Make("GameController", null);
		GameController game = gameControllerObject.AddComponent<GameController>();
		RopeControllerRealisticNoSpring rope = gameControllerObject.AddComponent<RopeControllerRealisticNoSpring>();
		rope.enabled = false;
		game.SourceAudio = gameControllerObject.AddComponent<AudioSource>();
		game.Cagesound = new AudioClip("Cagesound", 1);
		game.LevelsTime = new[] { 120, 150 };
		game.Levelobjective = new[] { "Land on the pad and lift the cage", "Land on the pad" };

		GameObject canvas = Make("Canvas", null);
		string[] panelNames = { "FlightHUD", "Pause", "Complete", "Fail", "Start", "Unused", "HUDExtras", "Attaching" };
		game.Panels = new GameObject[panelNames.Length];
		for (int i = 0; i < panelNames.Length; i++) game.Panels[i] = Make(panelNames[i], canvas, false);
		game.Skipbutton = Make("Skip", canvas);
		game.parkingslider = Make("ParkingBar", game.Panels[0], false).AddComponent<Image>();
		game.Timetext = MakeText("Time", game.Panels[0]);
		game.Objectivetext = MakeText("Objective", game.Panels[4]);
		game.Scoretext = MakeText("Score", game.Panels[2]);
		game.TimeTakentext = MakeText("TimeTaken", game.Panels[2]);
		game.TotalScoretext = MakeText("TotalScore", game.Panels[2]);
		game.HeliDashboardAltitude = MakeText("Altitude", game.Panels[6]);
		game.HeliDashboardAirSpeed = MakeText("AirSpeed", game.Panels[6]);
		game.HeliDashboardGyroscopeDegree = MakeText("Gyroscope", game.Panels[6]);
		game.HeliDashboardPitchDegree = MakeText("Pitch", game.Panels[6]);
		game.HeliDashboardYawTorque = MakeText("YawTorque", game.Panels[6]);
		game.HeliDashboardRollTorque = MakeText("RollTorque", game.Panels[6]);

		GameObject stick = Make("StickControls", canvas, false);
		game.Controls = new[] { stick };
		stick.AddComponent<HeliControls>().HelicopterControls = Make("Buttons", stick);
		stick.transform.GetChild(0).gameObject.AddComponent<HeliControls1>();

		GameObject ground = Make("Ground", null);
		ground.transform.position = new Vector3(0, -1, 0);
		ground.AddComponent<BoxCollider>().size = new Vector3(2000, 2, 2000);

		game.Levels = new GameObject[2];
		for (int level = 0; level < 2; level++)
		{
			GameObject levelObject = game.Levels[level] = Make("Level" + level, null, false);
			GameObject flight = Make("Flight", levelObject);
			Make("Parked", levelObject, false);
			Make("Tanks", levelObject, false);
			GameObject pad = Make("Completetriger", flight);
			pad.transform.position = PadPositions[level];
			pad.AddComponent<HeliTrigger>();
			BoxCollider padBox = pad.AddComponent<BoxCollider>();
			padBox.size = new Vector3(10, 1, 10);
			padBox.isTrigger = true;
		}
		LevelManager1 even = game.Levels[0].AddComponent<LevelManager1>();
		even.Startanimtime = 3;
		even.HeliPos = 1;
		even.CagePos = 1;
		LevelManager2 odd = game.Levels[1].AddComponent<LevelManager2>();
		odd.Startanimtime = 3;
		odd.HeliPos = 1;
		odd.CagePos = 1;

		game.Helipos = new[] { Make("Helipos0", null), Make("Helipos1", null) };
		game.Helipos[1].transform.position = new Vector3(0, 0, -10);
		GameObject cage = Make("Cage", null, false);
		cage.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		cage.AddComponent<CageCollission>();
		rope.whatIsHangingFromTheRope = cage.transform;
		game.Cagepos = new[] { cage, Make("Cagepos1", null) };
		game.Cagepos[1].transform.position = new Vector3(36, 1, 60);

		GameObject helicopter = BuildHelicopter(game, ground);
		game.Helicopter = new[] { helicopter };

		game.Cams = Make("Cams", null);
		game.Cameras = new[] { Make("FlightCamera", game.Cams, false), Make("CageCamera", game.Cams, false), Make("IntroCamera", game.Cams, false) };
		foreach (GameObject camera in game.Cameras) camera.AddComponent<Camera>();
		game.Cameras[0].tag = "MainCamera";
		game.Cams.AddComponent<CameraSwitcerForDemoScene>().Cameras = new[] { helicopter.transform.GetComponentInChildren<CockpitCam>().gameObject, game.Cameras[0] };

		GameObject path = Make("Path", null);
		Gizmopathscript pathScript = path.AddComponent<Gizmopathscript>();
		foreach (Vector3 point in new[] { new Vector3(0, 10, -10), new Vector3(10, 10, 20), new Vector3(30, 10, 60) })
		{
			Make("Waypoint", path).transform.position = point;
		}
		game.Arrow = Make("Arrow", null, false);
		game.Arrow.AddComponent<Arrow>().Pathtofollow = pathScript;
	}

	static GameObject BuildHelicopter(GameController game, GameObject ground)
	{
		GameObject helicopter = Make("Helicopter", game.Helipos[0], false);
		helicopter.tag = "Player";
		Make("FlightEffects", helicopter, false);
		GameObject ropePoint = Make("RopePoint", helicopter);
		ropePoint.transform.localPosition = new Vector3(0, -1, 0);
		game.ropes = new[] { ropePoint };

		ChopperController chopper = helicopter.AddComponent<ChopperController>();
		Rigidbody body = helicopter.GetComponent<Rigidbody>();
		body.mass = chopper.idleEngineTorque * 120 / 9.81f;
		body.drag = 1;
		body.angularDrag = 3;
		body.inertiaTensor = new Vector3(3000, 3000, 3000);
		helicopter.AddComponent<BoxCollider>().size = new Vector3(3, 2, 8);

		GameObject cockpit = Make("CockpitCamera", helicopter);
		cockpit.transform.localPosition = new Vector3(0, 1, 1.5f);
		cockpit.AddComponent<Camera>();
		cockpit.AddComponent<CockpitCam>().chopperScript = chopper;
		GameObject joystick = Make("Joystick", helicopter);
		joystick.AddComponent<ChopperJoystick>().JoystickPaddle = Make("Paddle", joystick);

		chopper.COM = Make("COM", helicopter).transform;
		chopper.MainPropeller = Make("MainPropeller", helicopter);
		chopper.TailPropeller = Make("TailPropeller", helicopter);
		chopper.MainPropellerSpinning = Make("MainPropellerSpinning", helicopter, false);
		chopper.TailPropellerSpinning = Make("TailPropellerSpinning", helicopter, false);
		chopper.WaterLevel = ground;
		chopper.EngineStartSound = new AudioClip("EngineStart", 2);
		chopper.EngineIdleSound = new AudioClip("EngineIdle", 1);
		chopper.EngineHardSound = new AudioClip("EngineHard", 1);
		chopper.EngineHardGSound = new AudioClip("EngineHardG", 1);
		chopper.EngineCrashSound = new AudioClip("EngineCrash", 1.5f);
		chopper.altitudeIndicator = new Texture2D(10, 400) { name = "altitudeIndicator" };
		chopper.arrowIndicator = new Texture2D(25, 25) { name = "arrowIndicator" };
		chopper.altitudeScale = new Texture2D(20, 350) { name = "altitudeScale" };
		chopper.GroundSmoke = Make("GroundSmoke", null).AddComponent<ParticleEmitter>();
		chopper.normalExhaustGas = new[] { Make("Exhaust", helicopter).AddComponent<ParticleEmitter>() };
		chopper.heavyExhaustGas = new[] { Make("HeavyExhaust", helicopter).AddComponent<ParticleEmitter>() };

		helicopter.AddComponent<ChopperHealthForDemoScene>().HeliHealth = Make("Health", game.Panels[6]).AddComponent<Slider>();
		return helicopter;
	}

	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(active);
		if (parent != null) gameObject.transform.parent = parent.transform;
		return gameObject;
	}

	static Text MakeText(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}
}

using System;
using System.IO;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using Xunit;

public class ChopperTests : SceneTest
{
	[Fact]
	public void FlightFollowsTheStickAfterTheEngineBoots()
	{
		// The engine is expected to be booting about 1 s after the load and running about 2.1 s
		// after it, with the still propeller swapped for the spinning ones and the hard engine
		// sound looping.
		Load(0);
		PlayerLoop.Run(1);
		Assert.False(chopper.engineRunning);
		Assert.True(chopper.MainPropeller.activeSelf && !chopper.MainPropellerSpinning.activeSelf);
		Assert.True(heli.transform.Cast<Transform>().Single(t => t.name == "EngineStart").GetComponent<AudioSource>().isPlaying);
		PlayerLoop.Run(1.1f);
		Assert.True(chopper.engineRunning);
		Assert.True(!chopper.MainPropeller.activeSelf && chopper.MainPropellerSpinning.activeSelf && chopper.TailPropellerSpinning.activeSelf);
		Assert.True(heli.transform.Cast<Transform>().Single(t => t.name == "EngineHard").GetComponent<AudioSource>().loop);

		// Collective at 0.45 for 2 s, then released for 3 s, must still leave the helicopter more
		// than 5 units up.
		CF2Input.SetAxis("Vertical", 0.45f);
		PlayerLoop.Run(2);
		CF2Input.SetAxis("Vertical", 0);
		PlayerLoop.Run(3);
		float altitude = chopper.altitude;
		Assert.True(altitude > 5);

		float heading = Heading;
		// Yaw at 0.35 for half a second, then half a second with no input, must turn the heading
		// by between 5 and 90 degrees.
		CF2Input.SetAxis("Horizontal", 0.35f);
		PlayerLoop.Run(0.5f);
		CF2Input.SetAxis("Horizontal", 0);
		PlayerLoop.Run(0.5f);
		Assert.InRange(Heading - heading, 5, 90);

		Vector3 start = heli.transform.position;
		// Mouse Y stays at 0.1 from here to the end of the test. After 3 s the horizontal part of
		// the motion along the nose must exceed 3 units, while altitude stays within 1.5 of the
		// hover.
		CF2Input.SetAxis("Mouse Y", 0.1f);
		PlayerLoop.Run(3);
		Vector3 forward = heli.transform.rotation * Vector3.forward;
		Vector3 moved = heli.transform.position - start;
		Assert.True(moved.x * forward.x + moved.z * forward.z > 3);
		Assert.InRange(chopper.altitude, altitude - 1.5f, altitude + 1.5f);

		heli.transform.GetComponentInChildren<CockpitCam>().enabled = false;
		// With input off, the 0.35 yaw axis must reach neither yawInput nor pitchInput, and the
		// heading may drift by at most 1 degree in a second.
		chopper.inputEnabled = false;
		CF2Input.SetAxis("Horizontal", 0.35f);
		heading = Heading;
		PlayerLoop.Run(1);
		Assert.Equal(0, chopper.yawInput);
		Assert.Equal(0, chopper.pitchInput);
		Assert.InRange(Heading - heading, -1, 1);
	}

	[Fact]
	public void RollInputTurnsWhilePitchingAndIsHeldOffWhileRolling()
	{
		Play(0);
		CF2Input.SetAxis("Mouse X", 0.08f);
		float heading = Heading;
		// The spin is set directly as a world vector, so the local axis (0.5 rad/s about x, a
		// pitch) is rotated by the current attitude. With roll input held, a pitch must move the
		// heading by more than a degree within 6 frames.
		body.angularVelocity = heli.transform.rotation * new Vector3(0.5f, 0, 0);
		PlayerLoop.Run(0.1f);
		Assert.True(Math.Abs(Heading - heading) > 1);

		heading = Heading;
		body.angularVelocity = heli.transform.rotation * new Vector3(0, 0, 0.5f);
		PlayerLoop.Run(0.1f);
		// A roll of the same rate must leave the heading equal to one decimal place, since xUnit
		// rounds both values to the given precision.
		Assert.Equal(heading, Heading, 1);
	}

	[Fact]
	public void SmokeNearTheGroundAndExhaustByThrottle()
	{
		Play(0);
		// The smoke object is found by its instantiated name. Idle shows normal exhaust; 6 frames
		// at 0.45 collective must switch to heavy exhaust.
		ParticleEmitter smoke = GameObject.Find("GroundSmoke(Clone)").GetComponent<ParticleEmitter>();
		Assert.True(smoke.emit);
		Assert.True(chopper.normalExhaustGas[0].emit && !chopper.heavyExhaustGas[0].emit);
		CF2Input.SetAxis("Vertical", 0.45f);
		PlayerLoop.Run(0.1f);
		Assert.True(!chopper.normalExhaustGas[0].emit && chopper.heavyExhaustGas[0].emit);
		body.isKinematic = true;
		heli.transform.position = new Vector3(0, 25, 0);
		PlayerLoop.Run(0.1f);
		Assert.False(smoke.emit);
	}

	[Fact]
	public void DashboardDrawsReadingsAndRefreshesAltitudeEveryFiveSeconds()
	{
		Load(0);
		// After 3.1 s the gauges must be drawn with the texts shown. The altitude text then holds
		// its old value until it is refreshed between about 7.9 and 8.1 s after the load.
		PlayerLoop.Run(3.1f);
		Assert.Contains("Label (200, 350, 50, 50) 0.0", Screen.shown);
		Assert.Contains("Label (1030, 350, 50, 50) 001.0", Screen.shown);
		Assert.Equal("1", game.HeliDashboardAltitude.text);
		body.isKinematic = true;
		heli.transform.position = new Vector3(0, 11.1f, 0);
		PlayerLoop.Run(4.8f);
		Assert.Equal("1", game.HeliDashboardAltitude.text);
		PlayerLoop.Run(0.2f);
		Assert.Equal("13", game.HeliDashboardAltitude.text);

		chopper.arrowIndicator = null;
		// Console output is captured for one frame and then restored, so that the missing-texture
		// message can be checked without leaking into later tests.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		PlayerLoop.Run(PlayerLoop.frameTime);
		Console.SetOut(console);
		Assert.Contains("One of your Dashboard Texture2D is missing!", output.ToString());
		Assert.DoesNotContain(Screen.shown, line => line.StartsWith("Label") || line.StartsWith("Texture"));
	}

	[Fact]
	public void HardHitPlaysTheCrashSoundAndASoftOneDoesNot()
	{
		Play(0);
		// A downward hit at 7 must not create the crash sound object, while one at 9 must.
		heli.SendMessage("OnCollisionEnter", new Collision(new Vector3(0, -7, 0), game.Cagepos[1]));
		Assert.Null(chopper.EngineCrash);
		heli.SendMessage("OnCollisionEnter", new Collision(new Vector3(0, -9, 0), game.Cagepos[1]));
		AudioSource crash = chopper.EngineCrash.GetComponent<AudioSource>();
		Assert.Same(chopper.EngineCrashSound, crash.clip);
		Assert.True(crash.isPlaying);
		// The clip plays in length divided by pitch seconds. Once that time and a small margin
		// have passed, the crash object must be destroyed, which makes it test as false.
		PlayerLoop.Run(chopper.EngineCrashSound.length / crash.pitch + 0.1f);
		Assert.False(chopper.EngineCrash);
	}

	[Fact]
	public void RightMouseFreesTheLookAndFieldOfViewFollowsPitch()
	{
		Play(0);
		CockpitCam cockpit = heli.transform.GetComponentInChildren<CockpitCam>();
		CockpitLook look = cockpit.GetComponent<CockpitLook>();
		// Holding the right button turns on free look and turns off flight input. Mouse Y at 10
		// for 6 frames must leave rotationY at exactly 30.
		CF2Input.SetMouseButton(1, true);
		CF2Input.SetAxis("Mouse Y", 10);
		PlayerLoop.Run(0.1f);
		Assert.True(cockpit.freecam && look.freeCam);
		Assert.False(chopper.inputEnabled);
		Assert.Equal(30, look.rotationY);
		// Releasing the button must turn input back on and reset rotationY to 0.
		CF2Input.SetMouseButton(1, false);
		PlayerLoop.Run(0.1f);
		Assert.True(chopper.inputEnabled);
		Assert.Equal(0, look.rotationY);

		CF2Input.SetAxis("Mouse Y", 0);
		body.isKinematic = true;
		// The helicopter is held at a 25 degree pitch without physics; after 2 s the cockpit
		// camera's field of view must lie between 65 and 75.
		heli.transform.rotation = Quaternion.Euler(25, 0, 0);
		PlayerLoop.Run(2);
		Assert.InRange(cockpit.GetComponent<Camera>().fieldOfView, 65, 75);
	}

	[Fact]
	public void JoystickPaddleTiltsTowardTheStick()
	{
		Load(0);
		Transform paddle = heli.transform.GetComponentInChildren<ChopperJoystick>().JoystickPaddle.transform;
		CF2Input.SetAxis("Mouse Y", 5);
		CF2Input.SetAxis("Mouse X", -1);
		// After 1.5 s the paddle must settle at 10 degrees about x and 5 about z, each rounded to
		// whole degrees.
		PlayerLoop.Run(1.5f);
		Assert.Equal(10, paddle.localEulerAngles.x, 0);
		Assert.Equal(5, paddle.localEulerAngles.z, 0);
	}

	[Fact]
	public void KeyCSwapsTheCamerasAndBack()
	{
		Load(0);
		Camera cockpit = heli.transform.GetComponentInChildren<CockpitCam>().GetComponent<Camera>();
		Camera flight = game.Cameras[0].GetComponent<Camera>();
		Assert.True(!cockpit.enabled && flight.enabled);
		// Each press of C must swap which of the cockpit and flight cameras is enabled.
		CF2Input.PressKey(KeyCode.C);
		PlayerLoop.Run(0.1f);
		Assert.True(cockpit.enabled && !flight.enabled);
		CF2Input.PressKey(KeyCode.C);
		PlayerLoop.Run(0.1f);
		Assert.True(!cockpit.enabled && flight.enabled);
	}

	[Fact]
	public void HealthCountsBulletsDestroysOnHardHitsAndRespawnsFromWater()
	{
		Play(0);
		Vector3 spawn = heli.transform.position;
		GameObject bullet = new GameObject("Bullet") { tag = "Bullet" };
		ChopperHealthForDemoScene health = heli.GetComponent<ChopperHealthForDemoScene>();
		// A bullet hit at speed 15 must leave 3 hits. Each hit at 20 removes one and the health
		// slider follows, with 0.6 s run between hits.
		heli.SendMessage("OnCollisionEnter", new Collision(new Vector3(0, 0, 15), bullet));
		Assert.Equal(3, health.hits);
		for (int hit = 2; hit >= 1; hit--)
		{
			heli.SendMessage("OnCollisionEnter", new Collision(new Vector3(0, 0, 20), bullet));
			Assert.Equal(hit, health.hits);
			Assert.Equal(hit, health.HeliHealth.value);
			PlayerLoop.Run(0.6f);
		}
		Assert.True(chopper.enabled);
		Assert.False(game.Failbool);

		heli.transform.position = new Vector3(50, 5, 50);
		GameObject water = new GameObject("Water") { tag = "WaterLevel" };
		// The water trigger is sent directly, not found by physics. It must put the helicopter
		// back at its spawn in x and z, keep it kinematic for less than 2 s and leave its health
		// unchanged.
		heli.SendMessage("OnTriggerEnter", water.AddComponent<BoxCollider>());
		PlayerLoop.Run(0.1f);
		Assert.Equal(spawn.x, heli.transform.position.x, 3);
		Assert.Equal(spawn.z, heli.transform.position.z, 3);
		Assert.True(body.isKinematic);
		Assert.Equal(1, health.hits);
		PlayerLoop.Run(2);
		Assert.False(body.isKinematic);

		// A hard hit from a non-bullet object must take the last hit, disable the controller and
		// set Failbool; the fail panel must be showing 1.1 s later.
		heli.SendMessage("OnCollisionEnter", new Collision(new Vector3(0, -20, 0), water));
		Assert.Equal(0, health.hits);
		Assert.False(chopper.enabled);
		Assert.True(game.Failbool);
		PlayerLoop.Run(1.1f);
		Assert.True(game.Panels[3].activeSelf);
	}
}

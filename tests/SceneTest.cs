using ControlFreak2;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads scene 1 with the example's own builder, as the game loads it, with the input and the
/// saved settings of a fresh start.
/// </summary>
public abstract class SceneTest
{
	protected GameController game;
	protected GameObject heli;
	protected ChopperController chopper;
	protected Rigidbody body;

	protected void Load(int level)
	{
		PlayerPrefs.DeleteAll();
		MoPubManager.loaded.Clear();
		foreach (string axis in new[] { "Vertical", "Horizontal", "Mouse X", "Mouse Y" }) CF2Input.SetAxis(axis, 0);
		CF2Input.SetMouseButton(1, false);
		PlayerPrefs.SetInt("Selectedlevel", level);
		Application.scenes[1] = GameScene.Build;
		PlayerLoop.Load(1);
		PlayerLoop.Run(PlayerLoop.frameTime);
		game = GameController._instance;
		heli = game.Helicopter[0];
		chopper = heli.GetComponent<ChopperController>();
		body = heli.GetComponent<Rigidbody>();
	}

	// Loads the level, lets the intro run to the start panel and clicks Start.
	protected void Play(int level)
	{
		Load(level);
		PlayerLoop.Run(3.5f);
		game.StartGame();
		PlayerLoop.Run(PlayerLoop.frameTime);
	}

	protected void ParkOnPad()
	{
		heli.transform.position = GameObject.Find("Completetriger").transform.position;
		PlayerLoop.Run(1);
	}

	protected float Heading { get { return heli.transform.rotation.eulerAngles.y; } }
}

/*
 * Checks HUD behaviour in the loaded scene: the arrow that points at the landing pad, the
 * on-screen control buttons that store their values in PlayerPrefs, and the path gizmo as drawn
 * into Screen.shown. Each test starts from SceneTest's Load or Play and advances time in 1/60 s
 * frames.
 */
using ControlFreak2;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	[Fact]
	public void ArrowTurnsTowardThePadEvenWhenThePadAppearsLater()
	{
		Load(0);
		// The pad is looked up while still active, since Unity's GameObject.Find skips inactive
		// objects. While it is hidden the arrow must keep the identity rotation.
		GameObject pad = GameObject.Find("Completetriger");
		pad.SetActive(false);
		PlayerLoop.Run(3.5f);
		game.StartGame();
		PlayerLoop.Run(0.5f);
		Assert.Equal(Quaternion.identity.eulerAngles, game.Arrow.transform.rotation.eulerAngles);
		pad.SetActive(true);
		// 1.5 s after the pad appears, the arrow's forward vector must be within 0.02 of the unit
		// direction to the pad.
		PlayerLoop.Run(1.5f);
		Vector3 pointing = game.Arrow.transform.rotation * Vector3.forward;
		Vector3 toPad = (pad.transform.position - game.Arrow.transform.position).normalized;
		Assert.True((pointing - toPad).magnitude < 0.02f);
	}

	[Fact]
	public void ButtonsStoreTheirValuesAndShowAfterTwoSeconds()
	{
		Play(0);
		GameObject buttons = game.Controls[0].GetComponent<HeliControls>().HelicopterControls;
		// The buttons must still be hidden 1.8 s after Start and must show by 2.1 s.
		PlayerLoop.Run(1.8f);
		Assert.False(buttons.activeSelf);
		PlayerLoop.Run(0.3f);
		Assert.True(buttons.activeSelf);

		var presses = new (string button, string key, float value)[]
		{
			("VerticalUp", "Vertical", 0.35f), ("VerticalDown", "Vertical", -0.01f), ("Verticalnull", "Vertical", 0),
			("HorizontalRight", "Horizontal", 0.2f), ("HorizontalLeft", "Horizontal", -0.2f), ("Horizontalnull", "Horizontal", 0),
			("MouseXLeft", "MouseX", 0.05f), ("MouseXRight", "MouseX", -0.05f), ("MouseXnull", "MouseX", 0),
			("MouseYUp", "MouseY", 0.05f), ("MouseYDown", "MouseY", -0.05f), ("MouseYnull", "MouseY", 0),
		};
		foreach (GameObject panel in new[] { game.Controls[0], buttons })
		{
			foreach (var press in presses)
			{
				// Each stored value is first set to 9, so a button that writes nothing fails
				// instead of passing on a leftover value.
				PlayerPrefs.SetFloat(press.key, 9);
				panel.SendMessage(press.button);
				Assert.Equal(press.value, PlayerPrefs.GetFloat(press.key));
			}
		}

		// With controls inverted and the axis at -0.35, the right button's stored 0.2 must still
		// drive yawInput and turn the heading up by more than 5 degrees.
		chopper.invertedControls = true;
		CF2Input.SetAxis("Horizontal", -0.35f);
		buttons.SendMessage("HorizontalRight");
		float heading = Heading;
		PlayerLoop.Run(1);
		Assert.Equal(0.2f, chopper.yawInput);
		Assert.True(Heading > heading + 5);
	}

	[Fact]
	public void PathGizmoJoinsEachWaypointToThePreviousOne()
	{
		Load(0);
		// Screen.shown is cleared so that only the gizmo's draws are compared. Three waypoints
		// give two blue lines, each joining a waypoint to the previous one, and each line is
		// followed by a 0.3 wire sphere at its end.
		Screen.shown.Clear();
		GameObject.Find("Path").SendMessage("OnDrawGizmos");
		Assert.Equal(new[]
		{
			"Line (0.0, 10.0, -10.0) (10.0, 10.0, 20.0) blue", "WireSphere (10.0, 10.0, 20.0) 0.3 blue",
			"Line (10.0, 10.0, 20.0) (30.0, 10.0, 60.0) blue", "WireSphere (30.0, 10.0, 60.0) 0.3 blue",
		}, Screen.shown);
	}
}

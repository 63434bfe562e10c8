using UnityEngine;

// this script controls the visual joystick placed on the dashboard to match the player's inputs
public class ChopperJoystick : MonoBehaviour
{
	public GameObject JoystickPaddle;

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

		//	rotate the paddle GameObject according to the pitch and roll players send to the helicopter
		Quaternion localRotation = Quaternion.Euler(Mathf.Clamp(ControlFreak2.CF2Input.GetAxis("Mouse Y"), -2.0f, 2.0f) * 5.0f, 0.0f, Mathf.Clamp(-ControlFreak2.CF2Input.GetAxis("Mouse X"), -2.0f, 2.0f) * 5.0f);
		// Slerp at rate 5 eases the paddle toward the stick pose, while the ±2 clamp times 5
		// limits the tilt to 10 degrees.
		JoystickPaddle.transform.localRotation = Quaternion.Slerp(JoystickPaddle.transform.localRotation, localRotation, Time.deltaTime * 5);
	}
}

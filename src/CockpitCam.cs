using UnityEngine;
using ControlFreak2;

/// <summary>
/// CockpitLook supplies the free-look angles read every physics step; the attribute guarantees
/// GetComponent in Start finds one.
/// </summary>
[RequireComponent (typeof (CockpitLook))]
public class CockpitCam : MonoBehaviour {

	public ChopperController chopperScript;

    public float tiltCameraMultiplier = 1f; //How much the cam will be tilted.
    public float shakeMultiplier = 1f; //For vibrations of contact / explosions - I only included some.

    float tiltAngle;
    float yawAngle;
    float camHeight;
    float defCamHeight; 
    //These are all examples of ways we can have the camera anticipate and artificially exaggerate player input.
    //these can be toned down or turned off if you'd like.

    CockpitLook cockpitCamera;
    [HideInInspector]
    public bool freecam; //FREECAM: Right-click with the mouse and drag around for a look-around mode.

    void Start () {
        camHeight = transform.localPosition.y;
        defCamHeight = transform.localPosition.y;
        cockpitCamera = GetComponent<CockpitLook>();
    }

    float RotationX;
    float RotationY;

    void FixedUpdate () {
        RotationX = cockpitCamera.rotationX;
        RotationY = cockpitCamera.rotationY;

        // Field of view eases toward three times the pitch angle, held between 60 and 85; a pitch
        // of 25 targets 75.
        GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, Mathf.Clamp(chopperScript.pitchAngle * 3, 60, 85), (Time.deltaTime / 2));

        tiltAngle = Mathf.Lerp(tiltAngle, Mathf.Clamp(chopperScript.gyro, -10, 10), Time.deltaTime);
        // Both lerps start from tiltAngle, so yawAngle carries no state of its own between steps.
        yawAngle = Mathf.Lerp(tiltAngle, Mathf.Clamp(chopperScript.gyro, -10, 10), Time.deltaTime);
        //These are some examples of the Chopper's gyro being applied to camera movement. Some can be constant, some are just for slight little visuals.
        //Eg: the player should be able to move around within his/her cockpit without modeling machines to see the wires. These extra tilts exaggerate the heli's response but are constant regardless of whether or not you're looking around. 
        //Example even if you're holding your cockpit camera looking left, the whole world will still telt visually so the pilot can get a sense of movement as the machine behind him does.

        if (!freecam){
		// Two slerps run in sequence: the second eases from the result of the first, so yaw and
		// free-look X still blend in even though its target has zero Y.
		transform.localRotation = Quaternion.Slerp (transform.localRotation, 
            Quaternion.Euler(0, (tiltAngle * tiltCameraMultiplier) + RotationX , 0), Time.deltaTime * 5);
		transform.localRotation = Quaternion.Slerp (transform.localRotation, 
            Quaternion.Euler(-RotationY, 0, yawAngle * tiltCameraMultiplier), Time.deltaTime * 5);
        }else{
            //Observe the camera with no effects picking up from the heli.
            transform.localRotation = Quaternion.Slerp (transform.localRotation, 
            Quaternion.Euler(0,  RotationX , 0), Time.deltaTime);
            transform.localRotation = Quaternion.Slerp (transform.localRotation, 
            Quaternion.Euler(-RotationY, 0,0), Time.deltaTime);
        }

        // Forward or back input raises or lowers the camera up to 5 times the tilt multiplier,
        // easing slowly.
        camHeight = Mathf.Lerp(camHeight,(CF2Input.GetAxis("Vertical") * 5 * tiltCameraMultiplier ), Time.deltaTime / 2);

        // Random jitter grows with both airspeed and pitch; at airspeed 50 and pitch 50 each step
        // adds up to 0.1 either way.
        camHeight += ((chopperScript.airSpeed / 50) * (chopperScript.pitchAngle / 50) * Random.Range(-0.1f,0.1f));
        //This is "visual airspeed" -- an example of something a real chopper has, but in the 3rd person view. I applied these inputs to the cockpit so the player doesn't get a queezy 3rd person view.
        //Think of the heli vibrating vertically at speed, you can add something else in here to add vertical vibrations to the gimbaled cockpit.

        transform.localPosition = new Vector3(transform.localPosition.x,
            Mathf.Lerp(defCamHeight, camHeight * shakeMultiplier, Time.deltaTime * 2),
            transform.localPosition.z);

        // Holding the right mouse button enters free look and hands chopper input off until
        // release; this runs every physics step, so releasing restores input at once.
        if (CF2Input.GetMouseButton(1))
        {
            freecam = true;
            cockpitCamera.freeCam = true;
            chopperScript.inputEnabled = false;
        }else{
            freecam = false;
            cockpitCamera.freeCam = false;
            chopperScript.inputEnabled = true;
        }
    }
}

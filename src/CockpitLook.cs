/*
 * Turns mouse movement into clamped cockpit look angles while freeCam is set, and zeroes them
 * otherwise; CockpitCam sets freeCam and reads both angles each fixed step.
 */
using UnityEngine;
using ControlFreak2;

public class CockpitLook : MonoBehaviour {

    [HideInInspector]
    public bool freeCam;
	[HideInInspector]
	public float rotationY = 0F;
    [HideInInspector]
    public float rotationX = 0F;

    public float sensitivityX = 1F;
    public float sensitivityY = 1F;

    public float minimumX = -30F;
    public float maximumX = 30F;
    public float minimumY = -30F;
	public float maximumY = 30F;
	
	
	void FixedUpdate () {
        if (freeCam)
        {
            // localEulerAngles.y runs 0 to 360, so values of 180 or more are shifted by -360; 350
            // becomes -10, within the default ±30 clamp.
            if (transform.localEulerAngles.y < 180)
            {
                rotationX = Mathf.Lerp(rotationX, transform.localEulerAngles.y + CF2Input.GetAxis("Mouse X") * sensitivityX, Time.deltaTime * 5);
                rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);
            }
            else
            {
                rotationX = Mathf.Lerp(rotationX, transform.localEulerAngles.y -360 + CF2Input.GetAxis("Mouse X") * sensitivityX, Time.deltaTime * 5);
                rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);
            }
            // Unlike rotationX, this adds mouse movement directly with no easing.
            rotationY += CF2Input.GetAxis("Mouse Y") * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
        }
        else
        {
            rotationX = 0;
            rotationY = 0;
        }
    }
}

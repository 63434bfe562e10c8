using UnityEngine;

/// <summary>
/// Hangs whatIsHangingFromTheRope from whatTheRopeIsConnectedTo on a rope of ropeLength that does
/// not stretch: a taut rope pulls the load along, a slack one leaves it where it is.
/// </summary>
public class RopeControllerRealisticNoSpring : MonoBehaviour
{
	public Transform whatTheRopeIsConnectedTo;
	public Transform whatIsHangingFromTheRope;
	public float ropeLength = 5f;

	public static RopeControllerRealisticNoSpring _instance;

	// Awake runs even while the component is disabled, so setrope finds _instance.
	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Hooks the load on: it hangs ropeLength straight below the rope point.
	/// </summary>
	public void attachup()
	{
		whatIsHangingFromTheRope.position = whatTheRopeIsConnectedTo.position - Vector3.up * ropeLength;
	}

	void FixedUpdate()
	{
		Vector3 rope = whatIsHangingFromTheRope.position - whatTheRopeIsConnectedTo.position;
		if (rope.magnitude > ropeLength)
		{
			whatIsHangingFromTheRope.position = whatTheRopeIsConnectedTo.position + rope.normalized * ropeLength;
		}
	}
}

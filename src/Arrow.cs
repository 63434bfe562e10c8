/*
 * Turns this object every frame to face the object named Completetriger, searching for it by name
 * again while it is missing.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	public Gizmopathscript Pathtofollow;
	GameObject Target;
	Vector3 last_position;
	Vector3 current_position;
	public float roatationspeed=5;
	// Use this for initialization
	void Start () {
		last_position=transform.position;
		Target=GameObject.Find ("Completetriger");


	}
	
	// Update is called once per frame
	void Update () {
		if (Target == null) {
			Target=GameObject.Find ("Completetriger");
		} else {

			Quaternion rot= Quaternion.LookRotation (Target.transform.position - transform.position); 
			// Slerp covers only part of the remaining turn each frame, so at roatationspeed 5 and
			// 0.02 s per frame it closes a tenth of the angle.
			transform.rotation=Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * roatationspeed);

		}
	}
}

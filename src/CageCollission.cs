/*
 * On any collision, flags failure on the GameController singleton and plays a crash sound at this
 * object, using the clip held by the ChopperController singleton.
 */
using UnityEngine;

public class CageCollission : MonoBehaviour {

	void OnCollisionEnter(Collision collision)
	{
		print ("Coll");
		GameController._instance.Failbool = true;

		ChopperController._instance.EngineCrash = new GameObject ("EngineCrash");
		ChopperController._instance.EngineCrash.transform.position = this.gameObject.transform.position;
		ChopperController._instance.EngineCrash.transform.parent = this.gameObject.transform;
		ChopperController._instance.EngineCrash.AddComponent<AudioSource>();
		ChopperController._instance.EngineCrash.GetComponent<AudioSource>().minDistance = 10f;
		ChopperController._instance.EngineCrash.GetComponent<AudioSource>().clip = ChopperController._instance.EngineCrashSound;
		ChopperController._instance.EngineCrash.GetComponent<AudioSource>().Play();
		ChopperController._instance.EngineCrash.GetComponent<AudioSource>().pitch = Random.Range (0.8f, 1.2f);
		// A higher pitch makes the clip finish sooner, so its length is divided by the pitch: a 2
		// s clip at pitch 0.8 plays for 2.5 s.
		Destroy (ChopperController._instance.EngineCrash, ChopperController._instance.EngineCrashSound.length / ChopperController._instance.EngineCrash.GetComponent<AudioSource>().pitch);
	}
}

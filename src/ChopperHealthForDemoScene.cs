using UnityEngine;
using System.Collections;
using ControlFreak2;

//This is an active health script to respawn the chopper on collisions with the ground or uncrashable things for demo sake, (it detonates at enough force and this demo scene isn't a combat or crash level, so):

public class ChopperHealthForDemoScene : MonoBehaviour {
    public UnityEngine.UI.Slider HeliHealth;
    Vector3 chopperSpawnLocation;
    Quaternion chopperSpawnRotation;

    public GameObject detonationPrefab; // Optional

    private bool restartingNow;
    public int hits;
    private bool nowhit;
void Start()
    {
        // Health slider mirrors the hit count and starts full at 3.
        hits = 3;
        HeliHealth.value = 3;
        CFCursor.visible = false;
        chopperSpawnLocation = this.transform.position;
        chopperSpawnRotation = this.transform.rotation;
        nowhit = true;
    }

	void OnCollisionEnter(Collision col) { 
        // Only impacts over 18 units of relative speed count, and nowhit blocks further hits for
        // half a second after one lands.
        if (col.relativeVelocity.magnitude > 18 && nowhit == true)
        {
            nowhit = false;
            // Bullets take one hit; any other hard impact empties health and destroys at once.
            if (col.gameObject.tag == "Bullet")
            {
                hits -= 1;
                HeliHealth.value = hits;
                print("Hit Hit");
                Invoke("hittrue", .5F);
                if (hits <= 0)
                {
                    DestroyChopper();
                }
            }
            else
            {
                hits = 0;
                HeliHealth.value = hits;
                print("Hit Hit");
                Invoke("hittrue", .5F);
                DestroyChopper();
            }

        }

	}

    void hittrue()
    {
        nowhit = true;
    }

	void DestroyChopper() { 
		restartingNow = true;
		// Controls stay off until the respawn coroutine re-enables them.
		GetComponent<ChopperController>().enabled = false; 

		if (detonationPrefab != null)
			Instantiate (detonationPrefab, transform.position, transform.rotation); 

		StartCoroutine( RestartChopper(2f) );
        GameController._instance.Failbool = true;
	}

	IEnumerator RestartChopper(float timer){
		if (restartingNow == true) {
			//yield on a new YieldInstruction that waits for 'timer' seconds
			yield return new WaitForSeconds (timer);
			
			 
			// Kinematic during the move stops leftover velocity or physics from acting at the
			// teleport; it is released two seconds after controls come back.
			GetComponent<Rigidbody>().isKinematic = true; 
			transform.position = chopperSpawnLocation; 
			transform.rotation = chopperSpawnRotation;
			// A chopper that was destroyed comes back with full health.
			if (hits <= 0)
			{
				hits = 3;
				HeliHealth.value = hits;
			}
			
			GetComponent<ChopperController>().enabled = true; 

			//yield on a new YieldInstruction that waits for 'timer' seconds
			yield return new WaitForSeconds (2f); 
			
			GetComponent<Rigidbody>().isKinematic = false; 
			
			//Okay, now we're done
			restartingNow = false;
		}
	}

    void OnTriggerEnter (Collider collider) {
		// Water or out-of-bounds triggers respawn immediately, without counting a hit or an
		// explosion, unless a respawn is already under way.
		if ((collider.transform.tag == "WaterLevel" || collider.transform.tag == "OutOfBounds") && !restartingNow) { 
			restartingNow = true;
			StartCoroutine( RestartChopper(0f) );
        }
	}
}

/*
 * Drives the odd-numbered levels like LevelManager1, with three differences. The helicopter stays
 * kinematic until StartGame, and the level's third child is switched on from Start rather than 10
 * s after start. Start places Helipos[0] at the HeliPos slot and does not move Cagepos. Once the
 * parking slider passes 0.95, it freezes the helicopter, swaps the level's first two children and
 * calls Complete 3.5 s later, with no bucket step.
 */
using UnityEngine;

public class LevelManager2 : MonoBehaviour
{
	public float animtime;
	public float Startanimtime;

	public int HeliPos;
	public int CagePos;

	public bool HeliReached;

	public static LevelManager2 inst;
    // Start is called before the first frame update
    void Start()
    {
	    inst = this;
	  
	    HeliReached = false;
	    GameController._instance.Cameras[2].SetActive(true);
	    GameController._instance.Helipos[0].transform.position = GameController._instance.Helipos[HeliPos].transform.position;
	    GameController._instance.Helipos[0].transform.rotation = GameController._instance.Helipos[HeliPos].transform.rotation;
	    // Kept kinematic so the helicopter stays still through the intro. StartGame releases it.
	    GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = true;
	 

	    Invoke("SpawnTanks",0f);
    }

    void SpawnTanks()
    {
	    GameController._instance.Levels[GameController._instance.Levelno].transform.GetChild(2).gameObject.SetActive(true);
    }

    void Awake()
    {
	    inst = this;
	   
    }

    // Update is called once per frame
    void Update()
    {
	    
	    if (HeliReached)
	    {
		    Helireachedfun();
	    }
	   
	    
	    // Uses the same intro timer as LevelManager1: after Startanimtime seconds of scaled time,
	    // StartAnimcomp runs every frame until timeon is true.
	    if (animtime<Startanimtime && !GameController._instance.timeon)
	    {
		    if (!GameController._instance.Cameras[2].activeInHierarchy)
		    {
			    GameController._instance.Cameras[2].SetActive(true);
		    }
		    animtime +=Time.deltaTime;
	    }
	    else if (animtime >= Startanimtime && !GameController._instance.timeon)
	    {
		    GameController._instance.StartAnimcomp();
	    }
	}

    public void StartGame()
    {
	    GameController._instance.Controls[0].SetActive(true);
	    GameController._instance.Cameras[2].SetActive(false);
	    GameController._instance.Cameras[0].SetActive(true);
	    GameController._instance.Arrow.SetActive(true);
	    GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = false;
    }

    void Helireachedfun()
    {
	    // Calls still queued after leaving the pad or after parking do nothing.
	    if (!HeliReached) return;
	    GameController._instance.parkingslider.gameObject.SetActive(true);
	    if (HeliReached)
	    {

		    // Adds 0.4 × deltaTime per call. For example, 0.9 plus a call with deltaTime 0.2
		    // reaches 0.98, which ends parking.
		    GameController._instance.parkingslider.fillAmount += Time.deltaTime * 0.4f;
		    Invoke("Helireachedfun",0.2f);
	    }

	    if (GameController._instance.parkingslider.fillAmount >0.95f)
	    {
		    HeliReached = false;
		    GameController._instance.Arrow.SetActive(false);
		    GameController._instance.parkingslider.gameObject.SetActive(false);
		    GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = true;
		    GameController._instance.Controls[0].SetActive(false);
		    GameController._instance.Helicopter[GameController._instance.HeliSelected].transform.GetChild(0).gameObject.SetActive(false);
		    GameController._instance.Panels[6].SetActive(false);
		    GameController._instance.Cameras[0].SetActive(false);
		    GameController._instance.Levels[GameController._instance.Levelno].transform.GetChild(0).gameObject.SetActive(false);
		    GameController._instance.Levels[GameController._instance.Levelno].transform.GetChild(1).gameObject.SetActive(true);	
		    GameController._instance.Panels[6].SetActive(false);
		    // Parking clears HeliReached, so this Complete is queued once per landing and fires
		    // 3.5 s of scaled time later.
		    Invoke("waitcomplete",3.5f);
	    }

    }
    
    void waitcomplete()
    {
	    GameController._instance.Complete();
    }
}

/*
 * Drives the even-numbered levels. Start moves Helipos[0] and Cagepos[0] to the slots given by
 * HeliPos and CagePos, and the intro camera stays on until animtime reaches Startanimtime. After
 * that, GameController is asked to show the start prompt. StartGame gives the player control and
 * switches on the level's third child 10 s later. While HeliReached is set, Helireachedfun fills
 * the parking slider. Past 0.95 it freezes the helicopter and swaps the level's first two
 * children. After 2.5 s it shows the cage and attaches the bucket, and then Update schedules
 * Complete.
 */
using UnityEngine;

public class LevelManager1 : MonoBehaviour
{
	public float animtime;
	public float Startanimtime;

	public int HeliPos;
	public int CagePos;

	/// <summary>
	/// Set and cleared by HeliTrigger on enter and exit, and cleared here once parking finishes.
	/// </summary>
	public bool HeliReached;

	public static LevelManager1 inst;
    // Start is called before the first frame update
    void Start()
    {
	    inst = this;
	    
	    HeliReached = false;
	    // Only slot 0 is moved, so a HeliPos of 0 leaves it in place.
	    GameController._instance.Helipos[0].transform.position = GameController._instance.Helipos[HeliPos].transform.position;

	    GameController._instance.Helipos[0].transform.rotation = GameController._instance.Helipos[HeliPos].transform.rotation;
	    GameController._instance.Cagepos[0].transform.position = GameController._instance.Cagepos[CagePos].transform.position;
	    GameController._instance.Cameras[2].SetActive(true);
    }

    void Awake()
    {
	    inst = this;
	    GameController._instance.Cameras[2].SetActive(true);
	    
    }

    // Update is called once per frame
    void Update()
    {
	    if (HeliReached)
	    {
		    Helireachedfun();
	    }
	    
	    // Once the bucket is attached, every frame hides all controls, and one Complete call is
	    // scheduled 3.5 s later.
	    if (GameController._instance.bucketattached)
	    {
		    for (int k = 0;k < GameController._instance.Controls.Length;k++)
		    {
			    GameController._instance.Controls[k].SetActive(false);
		    }
		    // IsInvoking keeps a single pending Complete, although this block runs every frame.
		    if (!IsInvoking("waitcomplete"))
		    {
			    Invoke("waitcomplete",3.5f);
		    }
	    }
	    // animtime grows by scaled frame time until it reaches Startanimtime, for example 5. After
	    // that, StartAnimcomp runs every frame until StartGame sets timeon.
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
	    // The delay is in scaled time, so pausing postpones the spawn.
	    Invoke("SpawnTanks",10f);
    }

    void SpawnTanks()
    {
	    GameController._instance.Levels[GameController._instance.Levelno].transform.GetChild(2).gameObject.SetActive(true);
    }
    void Helireachedfun()
    {
	    // Calls still queued after leaving the pad or after parking do nothing.
	    if (!HeliReached) return;
	    GameController._instance.parkingslider.gameObject.SetActive(true);
	    if (HeliReached)
	    {

		    // Update calls this each frame, and each call also queues another call 0.2 s later.
		    // Every call adds 0.4 × that frame's deltaTime, about 0.0067 at 60 fps.
		    GameController._instance.parkingslider.fillAmount += Time.deltaTime * 0.4f;
		    Invoke("Helireachedfun",0.2f);
	    }

	    if (GameController._instance.parkingslider.fillAmount >0.95f)
	    {
		    HeliReached = false;
		    GameController._instance.Arrow.SetActive(false);
		    GameController._instance.parkingslider.gameObject.SetActive(false);
		    // A kinematic body is no longer moved by physics during the parking sequence.
		    GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = true;
		    GameController._instance.Controls[0].SetActive(false);
		    GameController._instance.Panels[6].SetActive(false);
		    GameController._instance.Helicopter[GameController._instance.HeliSelected].transform.GetChild(0).gameObject.SetActive(false);
		    GameController._instance.Cameras[0].SetActive(false);
		    GameController._instance.Levels[GameController._instance.Levelno].transform.GetChild(1).gameObject.SetActive(true);
		    GameController._instance.Levels[GameController._instance.Levelno].transform.GetChild(0).gameObject.SetActive(false);
		    GameController._instance.Helicopter[GameController._instance.HeliSelected].GetComponent<Rigidbody>().isKinematic = true;
		    Invoke("Animplay",2.5f);
	    }

    }

    void Animplay()
    {
	    GameController._instance.Levels[GameController._instance.Levelno].transform.GetChild(1).gameObject.SetActive(false);
	    GameController._instance.Cameras[1].SetActive(true);
	    GameController._instance.Cagepos[0].SetActive(true);
	    GameController._instance.Panels[7].SetActive(true);
	    // waitattach sets bucketattached through attachdetatchbucket, which starts the Complete
	    // countdown in Update.
	    Invoke("waitattach",1f);
    }
    void waitattach()
    {
	    GameController._instance.attachdetatchbucket();
	    GameController._instance.Panels[7].SetActive(false);
    }
    void waitcomplete()
    {
	    GameController._instance.Complete();
    }
}

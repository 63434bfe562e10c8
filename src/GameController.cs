/*
 * Runs one play session of a helicopter level. Start reads the chosen vehicle and level from
 * PlayerPrefs, enables the matching level and helicopter objects, and sets the countdown from
 * LevelsTime. Each frame the camera rig follows the helicopter, and once StartGame sets timeon the
 * countdown runs down toward Fail. The level managers call StartAnimcomp after their intro,
 * StartGame hands control to the player, and Complete or Fail freeze time and show a result panel.
 * Restart, Next and MainMenu destroy the level objects, reset timeScale and load a scene by build
 * index. Other scripts reach this object through the static _instance.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Indices are fixed by the code, so the array needs at least eight entries: 0 and 6 show
    /// during play, 1 on pause, 2 on complete, 3 on fail, 4 between intro and start, and 7 during
    /// LevelManager1's bucket step.
    /// </summary>
    public GameObject[] Panels;
    public GameObject[] Controls;
    public GameObject[] Levels;
    public GameObject[] Helicopter;
    public GameObject[] Helipos;
    public GameObject[] Cagepos;
    public GameObject Cams;
    /// <summary>
    /// Index 2 is on during the intro timer, index 0 during play, and index 1 is switched on by
    /// LevelManager1.Animplay.
    /// </summary>
    public GameObject[] Cameras;
    public GameObject Arrow;
    /// <summary>
    /// Holds each level's starting seconds, indexed by Levelno. Complete derives time taken from
    /// it: a start of 120 with 37.6 left shows 120 - 37 = 83.
    /// </summary>
    public int[] LevelsTime;
    /// <summary>
    /// Indexes both Helicopter and ropes, so those two arrays must line up entry for entry.
    /// </summary>
    public int HeliSelected;
    public bool Failbool;
	public GameObject[] ropes;
	public Image parkingslider;
	public GameObject Skipbutton;

	public Text HeliDashboardAltitude;
	public Text HeliDashboardAirSpeed;
	public Text HeliDashboardGyroscopeDegree;
	public Text HeliDashboardPitchDegree;
	public Text HeliDashboardYawTorque;
	public Text HeliDashboardRollTorque;

	public int Altitude;
	public int AirSpeed;
	public int GyroscopeDegree;
	public int PitchDegree;
	public int YawTorque;
	public int RollTorque;

	public string[] Levelobjective;
	public int Levelno;
	public float Gametime;
	public Text Objectivetext;
	public Text Timetext;
	public Text Scoretext;
	public Text TimeTakentext;
	public Text TotalScoretext;
	public AudioClip Cagesound;
	public AudioSource SourceAudio;
	/// <summary>
	/// Gates the countdown. The level managers also stop their intro logic once it is true.
	/// </summary>
	public bool timeon;

	/// <summary>
	/// Flipped by attachdetatchbucket. LevelManager1 polls it every frame to finish the level.
	/// </summary>
	public bool bucketattached;
    /// <summary>
    /// Assigned in Start, so it is only usable by code that runs after this Start.
    /// </summary>
    public static GameController _instance;
    // Start is called before the first frame update
    void Start()
    {
	    // Scenes can be loaded while an earlier Pause, Complete or Fail left timeScale at 0, so it
	    // is reset here.
	    Time.timeScale = 1;
        _instance = this;
        Failbool = false;
        HeliSelected = PlayerPrefs.GetInt("Vehicle", 0);
        Levelno = PlayerPrefs.GetInt("Selectedlevel");
        // Levelno must be a valid index into Levels, LevelsTime and Levelobjective.
        Levels[Levelno].SetActive(true);
        Helicopter[HeliSelected].SetActive(true);
	    Gametime = LevelsTime[Levelno];
	    parkingslider.fillAmount = 0;
	    Objectivetext.text = Levelobjective[Levelno];
	    // Invoke counts scaled time, so setrope fires one second of unpaused play later.
	    Invoke("setrope",1);
    }

    void setrope()
    {
		RopeControllerRealisticNoSpring._instance.whatTheRopeIsConnectedTo = ropes[HeliSelected].transform;
	}

	// Update is called once per frame
	void Update()
	{
		// Pose is copied every frame, even while paused, because Update still runs at timeScale 0.
		Cams.transform.position = Helicopter[HeliSelected].transform.position;
		Cams.transform.rotation = Helicopter[HeliSelected].transform.rotation;
        if (timeon)
        {
	        // deltaTime is 0 while timeScale is 0, so Pause halts the countdown.
	        Gametime -= Time.deltaTime;
	        // The cast truncates: 9.8 seconds shows "9".
	        Timetext.text = "" + (int) Gametime;
        }
        // This check runs every frame even while timeon is false, so a level whose LevelsTime is 0
        // fails at once. Fail stops time, so it runs once.
        if (Gametime<=0 && Time.timeScale > 0)
        {
	        Fail();
        }

        if (Failbool)
        {
	        Invoke("Fail",1f);
        }
    }

    /// <summary>
    /// Each call plays the cage sound and toggles the state. The first call enables the rope
    /// controller and calls attachup; the next call disables the controller and clears the flag.
    /// </summary>
    public void attachdetatchbucket()
    {
	    SourceAudio.PlayOneShot(Cagesound);
	    if (!bucketattached)
	    {
		    gameObject.GetComponent<RopeControllerRealisticNoSpring>().enabled = true;
		    bucketattached = true;
			RopeControllerRealisticNoSpring._instance.attachup();
			
	    }
		else if(bucketattached)
	    {
		    gameObject.GetComponent<RopeControllerRealisticNoSpring>().enabled = false;
		    bucketattached = false;    
	    }
    }
    /// <summary>
    /// Only enables the rope controller and leaves bucketattached unchanged.
    /// </summary>
    public void attach()
    {
	   
	    if (!bucketattached)
	    {
		    gameObject.GetComponent<RopeControllerRealisticNoSpring>().enabled = true;
	    }
    }

	 /// <summary>
	 /// The level managers call this every frame once their intro time is used up, until StartGame
	 /// sets timeon.
	 /// </summary>
	 public void StartAnimcomp()
	{
		Panels[4].SetActive(true);
		Skipbutton.SetActive(false);
		Cameras[2].SetActive(false);
		Cameras[0].SetActive(true);

	}

	/// <summary>
	/// Even Levelno 0–18 goes to LevelManager1 and odd 1–19 to LevelManager2. Any other value calls
	/// neither, but the rest of the method still runs.
	/// </summary>
	public void StartGame()
    {
	    if (Levelno==0)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 1)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 2)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 3)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 4)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 5)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 6)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 7)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 8)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 9)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 10)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 11)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 12)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 13)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 14)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 15)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 16)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 17)
	    {
		    LevelManager2.inst.StartGame();
	    }
	    else if (Levelno == 18)
	    {
		    LevelManager1.inst.StartGame();
	    }
	    else if (Levelno == 19)
	    {
		    LevelManager2.inst.StartGame();
	    }
	   
	    
	    // Hides the start panel, shows the play panels, enables the helicopter's first child and
	    // starts the countdown.
	    Panels[4].SetActive(false);
        Panels[0].SetActive(true);
        Panels[6].SetActive(true);
        Helicopter[HeliSelected].transform.GetChild(0).gameObject.SetActive(true);
        timeon = true;
        // Loads the interstitial that Complete and Fail later show.
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_GO);
    }
	
	/// <summary>
	/// Shows the start panel at once instead of waiting for the level manager's intro timer.
	/// </summary>
	public void Skip()
	{
		StartAnimcomp();
	}

    /// <summary>
    /// timeScale 0 stops physics, the countdown and scaled Invokes. Update still runs.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0;
        Controls[0].SetActive(false);
        Panels[0].SetActive(false);
        Panels[1].SetActive(true);
        Panels[6].SetActive(false);
    }

    public void Resume()
    {
        Time.timeScale = 1;
        Controls[0].SetActive(true);
        Panels[1].SetActive(false);
        Panels[0].SetActive(true);
        Panels[6].SetActive(true);
    }

    /// <summary>
    /// Selectedlevel is left unchanged, so reloading build index 1 replays the same level.
    /// </summary>
    public void Restart()
    {
        for (int k= 0; k <= Levels.Length-1; k++)
        {
	        Destroy(Levels[k]);
        }
        Time.timeScale = 1;
        Application.LoadLevel(1);
    }
    public void MainMenu()
    {
	    Time.timeScale = 1;
	    for (int k = 0; k <= Levels.Length - 1; k++)
	    {
		    Destroy(Levels[k]);
	    }
	    
	    MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);
	    
	    Application.LoadLevel(0);

      
        
    }
    public void Next()
    {
	    for (int k= 0; k <= Levels.Length-1; k++)
	    {
		    Destroy(Levels[k]);
	    }
	   
	    Time.timeScale = 1;
        // Advances only while below the last index. With 20 levels, 19 stays 19 and the last level
        // replays.
        if (PlayerPrefs.GetInt("Selectedlevel",0) < Levels.Length - 1)
        {
	        PlayerPrefs.SetInt("Selectedlevel",PlayerPrefs.GetInt("Selectedlevel",0)+1);
        }
        Application.LoadLevel(1);
    }

    public void Complete()
    {
	    Time.timeScale = 0;
	    Controls[0].SetActive(false);
	    Panels[6].SetActive(false);
		// Score depends only on level index, not on time: index 3 gives (3 + 1) * 250 = 1000.
		int totalscore = (Levelno+1) * 250 ;
	    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + totalscore);
	    Scoretext.text = "" + totalscore;
		TimeTakentext.text = "" + (LevelsTime[Levelno] - (int)Gametime);
		TotalScoretext.text = "" + PlayerPrefs.GetInt("Score", 0);
		Panels[0].SetActive(false);
	    Panels[2].SetActive(true);
	    // Unlocks a new level only when the played level equals Levelunlocked, so replaying an
	    // earlier level unlocks nothing.
	    if (PlayerPrefs.GetInt("Selectedlevel",0) == PlayerPrefs.GetInt("Levelunlocked"))
	    {
		    PlayerPrefs.SetInt("Levelunlocked", PlayerPrefs.GetInt("Levelunlocked") + 1);

	    }
	    MoPubManager.Show_Interstitial(MoPubManager.interstitial_GO);
    }

    /// <summary>
    /// Freezes time and swaps to Panels[3] without changing the score. It is reached from the
    /// countdown check in Update or through Failbool.
    /// </summary>
    public void Fail()
    {
	    Panels[6].SetActive(false);
	    Controls[0].SetActive(false);
	    Time.timeScale = 0;
	    Panels[0].SetActive(false);
	    Panels[3].SetActive(true);
	    MoPubManager.Show_Interstitial(MoPubManager.interstitial_GO);
	    

	}

}

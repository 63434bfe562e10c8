using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]

//This script controls the physics of the helicopter.
public class ChopperController : MonoBehaviour
{
	//Settings of the controller

	//If you set this variable to false, script will not check for roll, yaw and pitch inputs.
	//It was usefull to disable keys for example before the game start or during cutscenes
	[HideInInspector]
	public bool inputEnabled = true;

	//If you need a demo GUI
	public bool demoGUI;
	public bool dashBoard = true;

	//Physic settings
	public float EngineTorque = 500.0f; //Force given in main acceleration
	public float idleEngineTorque = 125.0f; //Force given when main power is idle
	public float YawTorque = 1000.0f; //Force given in yaw rotation
	public float RollTorque = 150.0f; //Force given in roll rotation
	public float PitchTorque = 1000.0f; //Force given in pitch rotation
	public float LinearTorque = 750.0f; //Force given when chopper is rolling or pitching, more power, less move
	public float MaxRaisingSpeed = 20; //Maximum speed when going vertical

	public float MaxYawSpeed = 1; //Maximum speed when spinning horizontaly
	public float deaccelerationYawSpeed = 500; //Force given when stopping to spin horizontaly
	[HideInInspector] public bool engineRunning;

	//Inputs
	[HideInInspector] public bool invertedControls;
	[HideInInspector] public float motorInput;
	[HideInInspector] public float rollInput; //Roll Input
	[HideInInspector] public float yawInput; //Yaw Input
	[HideInInspector] public float pitchInput; //Pitch Input

	//Degree
	[HideInInspector] public float pitchAngle;
	[HideInInspector] public float rollAngle;
	private float altitudeSpeed;
	private float altitudeSpeedIndicator;
	private float yawSpeed;
	private float pitchSpeed;
	private float rollSpeed;

	//Center of mass of the chopper
	public Transform COM;

	//Visual and inputs
	public GameObject WaterLevel; //Water Level object to use as reference for altitude readings
	public float altitude; //Displayed altitude value
	public float airSpeed; //Displayed air speed value
	public float gyro; //Gyroscope value

	private float fallG;
	private float rollG;
	private float guiWidth;

	//For management purpose
	public GameObject MainPropellerSpinning; //Spining Propeller of the chopper
	public GameObject TailPropellerSpinning; //Spinning Propeller of the chopper
	public GameObject MainPropeller; //Main Propeller of the chopper
	public GameObject TailPropeller; //Tail Propeller
	public float PropellerRPM = 1000; //Speed of rotation of the helices
	public float engineBootTime = 2.0f; //How much time it takes to boot the engine

	//Sounds
	private GameObject EngineStart;
	public AudioClip EngineStartSound; //Sound made when chopper engine boots
	private GameObject EngineIdle;
	public AudioClip EngineIdleSound; //Sound made when chopper main rotor is idle
	private GameObject EngineHard;
	public AudioClip EngineHardSound; //Sound made when chopper main rotor is at use
	private GameObject EngineHardG;
	public AudioClip EngineHardGSound; //Sound made when chopper main rotor at use and rolling or pitching
	public GameObject EngineCrash;
	public AudioClip EngineCrashSound; //Sound made when chopper hits the ground too hard

	//Particles
	public ParticleEmitter GroundSmoke; //Smoke made when chopper is coming close to the ground
	private ParticleEmitter _groundSmoke;
	public ParticleEmitter[] normalExhaustGas; //Exhaust gas made when chopper has moderate speed
	public ParticleEmitter[] heavyExhaustGas; //Exhaust gas made when chopper is going fast

	//Dashboard textures
	public Texture2D altitudeIndicator;
	public Texture2D arrowIndicator;
	public Texture2D altitudeScale;

	// this class is a singleton
	public static ChopperController _instance;
	float previousaltitude;
	//Variables initialisation
	void Start()
	{
		_instance = this;

		// Unity expects centerOfMass in local space; each COM offset is multiplied by the
		// transform scale, so a COM at (0, -1, 0) on a body scaled 2 gives (0, -2, 0).
		GetComponent<Rigidbody>().centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);
		GetComponent<Rigidbody>().maxAngularVelocity = 0.5f;
		guiWidth = Screen.width / 2f - 200f;

		//Start engine
		StartCoroutine("StartEngine");

		//Start particles managing coroutines
		InvokeRepeating("Particles", 0.05f, 0.05f);
		// This cap replaces the 0.5 set a few lines above, so 5 rad/s is the limit that applies at
		// runtime.
		GetComponent<Rigidbody>().maxAngularVelocity = 5;
		GetComponent<Rigidbody>().solverIterations = 12;

		// The dashboard text first refreshes 3 s after start, then DisplayReadings reschedules
		// itself every 5 s for as long as this component stays enabled.
		Invoke ("DisplayReadings", 3.0f);
	}

	//Sound generating function when chopper is starting
	IEnumerator Init()
	{
		if (EngineStartSound)
		{
			EngineStart = new GameObject("EngineStart");
			EngineStart.transform.position = transform.position;
			EngineStart.transform.parent = transform;
			EngineStart.AddComponent<AudioSource>();
			EngineStart.GetComponent<AudioSource>().minDistance = 100f;
			EngineStart.GetComponent<AudioSource>().clip = EngineStartSound;
			EngineStart.GetComponent<AudioSource>().Play();
			Destroy(EngineStart, EngineStartSound.length);
		}
		if (GroundSmoke)
		{
			_groundSmoke = Instantiate(GroundSmoke, Vector3.zero, Quaternion.identity);
		}
		yield return new WaitForSeconds (engineBootTime);
		if (EngineIdleSound)
		{
			EngineIdle = new GameObject("EngineIdle");
			EngineIdle.transform.position = transform.position;
			EngineIdle.transform.parent = transform;
			EngineIdle.AddComponent<AudioSource>();
			EngineIdle.GetComponent<AudioSource>().minDistance = 100f;
			EngineIdle.GetComponent<AudioSource>().volume = 0;
			EngineIdle.GetComponent<AudioSource>().clip = EngineIdleSound;
			EngineIdle.GetComponent<AudioSource>().Play();
			EngineIdle.GetComponent<AudioSource>().loop = true;
		}
		if (EngineHardSound)
		{
			EngineHard = new GameObject("EngineHard");
			EngineHard.transform.position = transform.position;
			EngineHard.transform.parent = transform;
			EngineHard.AddComponent<AudioSource>();
			EngineHard.GetComponent<AudioSource>().minDistance = 100f;
			EngineHard.GetComponent<AudioSource>().volume = 0;
			EngineHard.GetComponent<AudioSource>().clip = EngineHardSound;
			EngineHard.GetComponent<AudioSource>().Play();
			EngineHard.GetComponent<AudioSource>().loop = true;
		}
		if (EngineHardGSound)
		{
			EngineHardG = new GameObject("EngineHardG");
			EngineHardG.transform.position = transform.position;
			EngineHardG.transform.parent = transform;
			EngineHardG.AddComponent<AudioSource>();
			EngineHardG.GetComponent<AudioSource>().minDistance = 100f;
			EngineHardG.GetComponent<AudioSource>().volume = 0;
			EngineHardG.GetComponent<AudioSource>().clip = EngineHardGSound;
			EngineHardG.GetComponent<AudioSource>().Play();
			EngineHardG.GetComponent<AudioSource>().loop = true;
		}
	}

	//Switching function when chopper engine is starting
	IEnumerator StartEngine()
	{
		StartCoroutine("Init");
		MainPropeller.SetActive (true);
		TailPropeller.SetActive (true);
		MainPropellerSpinning.SetActive(false);
		TailPropellerSpinning.SetActive(false);
		yield return new WaitForSeconds (engineBootTime);
		MainPropeller.SetActive (false);
		TailPropeller.SetActive (false);
		MainPropellerSpinning.SetActive (true);
		TailPropellerSpinning.SetActive (true);
		engineRunning = true;
	}

	//General Update called every fixed time parameter
	void FixedUpdate()
	{
		//Inputs
		Inputs();
		//Physics
		Engine();
		//Sound
		Sounds();
		//Visuals
		Visual();
		//Particles
		Particles();
	}
	void DisplayReadings()
	{
		// Altitude is rounded up, so 12.1 shows as 13. Every other reading on this panel is a
		// random number, not a measured value.
		GameController._instance.Altitude = Mathf.CeilToInt (altitude);
		GameController._instance.HeliDashboardAltitude.text = GameController._instance.Altitude + "";
		GameController._instance.HeliDashboardAirSpeed.text = "Air Speed" +"\n"+Random.Range (3, 100);
		GameController._instance.HeliDashboardGyroscopeDegree.text = "GyroscopeDegree"+"\n"+Random.Range (1, 10);
		GameController._instance.HeliDashboardPitchDegree.text = "Pitch Degree"+"\n"+Random.Range (1, 40);
		GameController._instance.HeliDashboardYawTorque.text = "Yaw Torque"+"\n"+Random.Range (3, 300);
		GameController._instance.HeliDashboardRollTorque.text = "Roll Torque"+"\n"+Random.Range (3, 500);
		Invoke ("DisplayReadings", 5.0f);
	}
	//Function checking for inputs made by user
	void Inputs ()
	{
		altitudeSpeed = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity).y;
		yawSpeed = transform.InverseTransformDirection(GetComponent<Rigidbody>().angularVelocity).y;
		pitchSpeed = transform.InverseTransformDirection(GetComponent<Rigidbody>().angularVelocity).x;
		rollSpeed = transform.InverseTransformDirection(GetComponent<Rigidbody>().angularVelocity).z;

			//Players inputs are accepted
			motorInput = Mathf.Clamp(ControlFreak2.CF2Input.GetAxis("Vertical"), -0.01f, 0.45f);
			if (inputEnabled)
			{
				//Inputs
				if (invertedControls)
				{					
					rollInput = Mathf.Clamp(-ControlFreak2.CF2Input.GetAxis("Mouse X"), -1.0f, 1.0f) ;
					// In inverted mode, yaw is taken from the stored "Horizontal" preference
					// rather than from the live axis.
					yawInput = PlayerPrefs.GetFloat ("Horizontal", 0);
					pitchInput = Mathf.Clamp(-ControlFreak2.CF2Input.GetAxis("Mouse Y"), -1.0f, 1.0f);

				}
				else {
					rollInput = Mathf.Clamp(-ControlFreak2.CF2Input.GetAxis("Mouse X"), -0.08f, 0.08f) ;

					yawInput = Mathf.Clamp(ControlFreak2.CF2Input.GetAxis("Horizontal"), -0.35f, 0.35f);

					pitchInput = Mathf.Clamp(ControlFreak2.CF2Input.GetAxis("Mouse Y"), -0.1f, 0.1f);
					// While the player rolls or pitches, motorInput is overridden to +0.42 when
					// the chopper has dropped below its last level altitude and -0.42 when it has
					// risen above it, which holds height. previousaltitude is only updated while
					// both inputs are zero.
					if (rollInput != 0 || pitchInput != 0) {
						if (previousaltitude > altitude) {
							
							motorInput = 0.42f;

						}
						else if (previousaltitude < altitude) {
							motorInput = -0.42f;
						}
					}
					else
						previousaltitude = altitude;
				}
			}
			else
			{
				//No input accepted if inputEnabled is false
				rollInput = 0;
				yawInput = 0;
				pitchInput = 0;
			}
		// Euler angles run from 0 to 360; folding them into (-180, 180] makes a nose-up tilt of
		// 350 read as -10, which keeps the Lerp targets and sign tests below continuous.
		if (transform.localEulerAngles.x < 180.0f)
		{
			pitchAngle = transform.localEulerAngles.x;
		}
		else
		{
			pitchAngle = transform.localEulerAngles.x - 360.0f;
		}
		if (transform.localEulerAngles.z < 180.0f)
		{
			rollAngle = transform.localEulerAngles.z;
		}
		else
		{
			rollAngle = transform.localEulerAngles.z - 360.0f;
		}
		// The tilt-driven push is smoothed with Lerp, so a steady 10 degree pitch approaches
		// 10*750 = 7500 of forward force instead of applying it in a single step.
		fallG = Mathf.Lerp(fallG, pitchAngle * LinearTorque, Time.deltaTime);
		rollG = Mathf.Lerp(rollG, rollAngle * LinearTorque, Time.deltaTime);
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * fallG);
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.left * rollG);

		//Altitude reading
		if (WaterLevel)
		{
			altitude = transform.position.y - WaterLevel.transform.position.y;
		}
		else
		{
			altitude = transform.position.y;
		}
		//Air Speed reading
		airSpeed = GetComponent<Rigidbody>().velocity.magnitude * 3.0f;
		//Gyroscope reading
		if (transform.localEulerAngles.z < 180.0f)
		{
			gyro = -transform.localEulerAngles.z;
		}
		else
		{
			gyro = -transform.localEulerAngles.z + 360.0f;
		}
	}

	//Fonction managing forces gererated by the motor of the helicopter
	void Engine()
	{
		if (engineRunning)
		{
			if (motorInput!=0){
				if (altitudeSpeed < MaxRaisingSpeed)
				{
					GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * (EngineTorque * 100.0f * motorInput));
				}
			}
			else
			{
				// With zero input a fixed idle lift of 125*120 = 15000 is applied by default, so
				// releasing the stick does not drop the chopper.
				GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * (idleEngineTorque*120.0f));

			}
			// Yaw torque applies only outside a ±0.1 deadzone. Inside it, a torque opposing
			// yawSpeed damps the spin toward zero.
			if((yawInput > 0.1f) || (yawInput < -0.1f))
			{
				if ((yawSpeed < MaxYawSpeed)&& yawInput>0)
				{
					GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * (YawTorque * 100.0f * yawInput));
				}
				if ((yawSpeed > -MaxYawSpeed) && yawInput<0)
				{
					GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * (YawTorque * 100.0f * yawInput));
				}
			}
			else
			{
				GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * (deaccelerationYawSpeed * 100.0f * -yawSpeed));
			}
			// Roll torque and the extra heading turn apply only while the roll rate is under 0.08.
			// Rolling faster blocks further roll input until the rate settles.
			if (Mathf.Abs(rollSpeed) < 0.08f)
			{
				if (Mathf.Abs(gyro)< 0.5f){
					GetComponent<Rigidbody>().AddRelativeTorque(Vector3.forward * (RollTorque * 100.0f * rollInput));
				}
				if (RollTorque*rollInput != 0) {
					// Roll input also yaws the body directly through MoveRotation. At RollTorque
					// 150 and input 0.08, that is -24 degrees per second scaled by 0.8.
					Vector3 new_Euler = new Vector3(0,-(RollTorque*rollInput*2),0);
					Quaternion new_Rotation = Quaternion.Euler(new_Euler * Time.deltaTime*0.8f);
					GetComponent<Rigidbody>().MoveRotation(GetComponent<Rigidbody>().rotation * new_Rotation);
				}
			}
			if (rollInput == 0)
			{
				// With no roll input, a fixed torque of 10% of RollTorque pushes gyro back toward
				// zero; because it is constant, it will not settle exactly at zero.
				if (gyro > 0)
				{
					GetComponent<Rigidbody>().AddRelativeTorque(Vector3.forward * (RollTorque * 100.0f * 0.1f));
				}
				else if (gyro < 0)
				{
					GetComponent<Rigidbody>().AddRelativeTorque(Vector3.forward * (RollTorque * 100.0f * -0.1f));
				}
			}
			// Pitch input only acts within 8 degrees of level and under a pitch rate of 0.09,
			// which bounds how far the nose can be tipped.
			if(Mathf.Abs(pitchSpeed)<0.09f && Mathf.Abs(pitchAngle)<8)
			{
					GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * (PitchTorque * 100.0f * pitchInput));
			}

			if (pitchInput == 0)
			{
				if (pitchAngle > 0)
				{
					GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * (PitchTorque * 100.0f * -0.1f));
				}
				else if (pitchAngle < 0)
				{
					GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * (PitchTorque * 100.0f * 0.1f));
				}
			}
		}
	}

	//Sound generating function
	void Sounds()
	{
		if (engineRunning)
		{
			if (EngineStart)
			{
				// The start sound fades by one volume unit per second once the engine is running.
				EngineStart.GetComponent<AudioSource>().volume -= Time.deltaTime;
			}
			// The checks test the clip asset, not the created GameObject, because Init builds the
			// GameObject only when that clip exists.
			if (EngineIdleSound)
			{
				EngineIdle.GetComponent<AudioSource>().pitch = Mathf.Lerp(EngineIdle.GetComponent<AudioSource>().pitch, Mathf.Clamp(motorInput, 0.8f, 1.0f), Time.deltaTime * 2);
				EngineIdle.GetComponent<AudioSource>().volume = Mathf.Lerp(EngineIdle.GetComponent<AudioSource>().volume, Mathf.Clamp(motorInput, 0.5f, 0.8f), Time.deltaTime * 2);
			}
			if (EngineHardGSound)
			{
				// With motorInput capped at 0.45, this stays at the 0.25 floor unless pitch
				// exceeds about 14 degrees.
				EngineHardG.GetComponent<AudioSource>().volume = Mathf.Clamp(motorInput * pitchAngle / 25, 0.25f, 1.0f);
			}
			if (EngineHardSound)
			{
				EngineHard.GetComponent<AudioSource>().pitch = Mathf.Lerp(EngineHard.GetComponent<AudioSource>().pitch, Mathf.Clamp(motorInput, 0.8f, 1.0f), Time.deltaTime * 2);
				EngineHard.GetComponent<AudioSource>().volume = Mathf.Lerp(EngineHard.GetComponent<AudioSource>().volume, Mathf.Clamp(motorInput, 0.5f, 1.0f), Time.deltaTime * 2);
			}
		}
	}

	//Visual effect function
	void Visual()
	{
		// Rotation is applied per physics step rather than per second, so the visual spin rate
		// depends on the fixed timestep.
		MainPropeller.transform.Rotate(Vector3.up * PropellerRPM);
		TailPropeller.transform.Rotate(Vector3.right * PropellerRPM);
		MainPropellerSpinning.transform.Rotate(Vector3.up * PropellerRPM);
		TailPropellerSpinning.transform.Rotate(Vector3.right * PropellerRPM);
	}

	//Particles generating function
	void Particles()
	{
		if (engineRunning)
		{
			if (GroundSmoke)
			{
				//Ray to cast to the ground to sense distance
				Debug.DrawRay(transform.position, -transform.up * 50, Color.red);
				RaycastHit hit;
				// Smoke shows only within 20 units of the ground; the debug ray is drawn at 50
				// units for visibility.
				if (Physics.Raycast(transform.position, -transform.up, out hit, 20)){

					_groundSmoke.emit = true;
					_groundSmoke.transform.position = hit.point;
				}else{

					_groundSmoke.emit = false;
				}
			}
			// Both exhaust arrays must be non-empty for either to emit.
			if (normalExhaustGas.Length > 0 && heavyExhaustGas.Length > 0)
			{
				for(int i = 0; i < normalExhaustGas.Length; i++)
				{
					if ((airSpeed < 15) && (motorInput < 0.25f))
					{
						normalExhaustGas[i].emit = true;
					}
					else
					{
						normalExhaustGas[i].emit = false;
					}
				}
				for(int i = 0; i < heavyExhaustGas.Length; i++)
				{
					// At exactly 0.25, neither normal nor heavy exhaust emits.
					if ((airSpeed < 15) && (motorInput > 0.25f))
					{
						heavyExhaustGas[i].emit = true;
					}
					else
					{
						heavyExhaustGas[i].emit = false;
					}
				}
			}
		}
	}

	//Dashboard construction function
	void OnGUI()
	{
		if (dashBoard)
		{
			if (!altitudeIndicator || !altitudeScale || !arrowIndicator)
			{
				Debug.LogError("One of your Dashboard Texture2D is missing!");
				return;
			}
			// Vertical speed maps to the arrow's screen y: 350 at rest, 10 px per unit, clamped to
			// ±550.
			altitudeSpeedIndicator = Mathf.Lerp(altitudeSpeedIndicator, Mathf.Clamp(-GetComponent<Rigidbody>().velocity.y * 10.0f + 350.0f, -550.0f, 550.0f), Time.deltaTime);
			//Strings
			GUI.backgroundColor = Color.white;
			GUI.Label(new Rect(200, 350, 50, 50), "" + motorInput.ToString("0.0") + "");
			GUI.Button(new Rect(190, 350, 45, 30), "");
			GUI.Label(new Rect(Screen.width - 250, 350, 50, 50), "" + altitude.ToString("000.0") + "");
			GUI.Button(new Rect(Screen.width - 260, 350, 70, 30), "");
			GUI.DrawTexture(new Rect(Screen.width - 210, altitudeSpeedIndicator, 25, 25), arrowIndicator);

			//Indicators
			GUI.backgroundColor = Color.yellow;
			// A negative height draws the bar upward from its base, 2 px per unit of altitude,
			// capped at 400 px.
			GUI.DrawTexture(new Rect(Screen.width - 180, Screen.height - 350, 10f, Mathf.Clamp(-altitude * 2f, -400.0f, 0.0f)), altitudeIndicator);
			GUI.DrawTexture(new Rect(Screen.width - 185, Screen.height - 675, 20f, 350f), altitudeScale);
		}
	}

	//Crash and other collision detectors functions 
	void OnCollisionEnter(Collision collision)
	{
		// Only impacts with a relative speed above 8 play the crash sound; softer contacts are
		// ignored.
		if (collision.relativeVelocity.magnitude > 8)
		{
			EngineCrash = new GameObject ("EngineCrash");
			EngineCrash.transform.position = transform.position;
			EngineCrash.transform.parent = transform;
			EngineCrash.AddComponent<AudioSource>();
			EngineCrash.GetComponent<AudioSource>().minDistance = 10f;
			EngineCrash.GetComponent<AudioSource>().clip = EngineCrashSound;
			EngineCrash.GetComponent<AudioSource>().Play();
			EngineCrash.GetComponent<AudioSource>().pitch = Random.Range (0.8f, 1.2f);
			Destroy (EngineCrash, EngineCrashSound.length / EngineCrash.GetComponent<AudioSource>().pitch);
		}
	}
}

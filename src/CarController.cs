/*
 * Drives a wheeled Rigidbody from on-screen gas, brake and gear pads, each hit by rays from
 * hcamera. The editor takes mouse input and every other platform takes multi-touch. Each unpaused
 * Update rebuilds power and brake from the persisted apply_gas and apply_brakes flags. It then
 * turns those into rear (2, 3) motor torque, plus front torque under four-wheel drive, or into
 * brake torque on all four wheels. It also sets the front steer angle and spins the visual tyres
 * from collider rpm. The static pause flag switches to a mode that hides the pads and holds 50
 * brake torque. While gas is held, the idle sound's pitch ramps up.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class CarController : MonoBehaviour
{
    /// <summary>
    /// wheels needs at least four entries, each carrying a WheelCollider. Entries 0 and 1 are
    /// steered, and 2 and 3 are always driven.
    /// </summary>
    public Transform[] wheels;
    public Transform[] frdisks;
    /// <summary>
    /// Needs four entries, or six when isMoreTyres is set.
    /// </summary>
    public Transform[] tyre;
    GameObject car;

    public AudioClip sound_carIdle;
    public AudioSource carIdle_audio;

    public AudioClip crashsound;
	// Center of Mass
	public Vector3 Center_of_Mass, Center_of_Mass_Break;
	
	// Steering Parameters
	public float maxSteer = 30;	// Steering Angle
	/// <summary>
	/// Overwritten in Start with 270 divided by the stored "steer" value; the default of 10 gives
	/// 27, and a stored 0 gives float Infinity rather than an exception.
	/// </summary>
	public float divider = 30;
	
	// Engine Parameters
	public float enginePower;
	/// <summary>
	/// A signed throttle fraction of ±0.6, scaled by enginePower before use; with enginePower 15,
	/// forward gear gives 9.
	/// </summary>
	public float power = 0f ;
	public float brake = 0f ;
	/// <summary>
	/// Applied as-is to the front colliders on each unpaused frame; nothing in this class assigns
	/// it.
	/// </summary>
	public float steer ;
    public bool isForwardGear;
    private string gearstring = "Forward";

    private int keypressed;

    public GameObject GasPad;

    public GameObject BreakPad;

    public GameObject GearPad;

    public Sprite gearForward;

    public Sprite gearReverse;

    public Camera hcamera;
	
	// Control Type
	private bool front = false;
	private bool back = false;
	private bool apply_gas = false;
	private bool apply_brakes = false;
    private bool isCollisionEnable = true;
    private  bool isPaused = false;
    private bool animat=false;
    private CarController carscript;

    private Vector3 v3StartRot;
    private Vector2 v2Axis;
    private float fStartAngle;

    bool flag = false;
    private Vector2 lastMousePosition;
    public float totalRotation = 0;
    private bool reachedMaxRotation = false;
    private bool isMouseUp;
    private int platform ;
    private RaycastHit hitt;
    public int i=0;
	// Touch Control Mechanism
    private RaycastHit hit;
    private RaycastHit hit2;
    
    private Ray ray;
    private bool isGameOver = false;
	WheelHit whit;

	public bool isFourWheelDrive = false;
    public bool isGameStart = false;
    /// <summary>
    /// Static, so other scripts can see that a car has started without holding a reference to it.
    /// </summary>
    public static bool isOutSideGameStarted = false;
    // Use this for initialization
	void Start () {
        isOutSideGameStarted = true;
        isGameStart=true;
        pause = false;
	
		// Interpolation smooths the rendered motion between physics steps.
		rigidbody.interpolation=RigidbodyInterpolation.Interpolate;
        // Works with isCollisionEnable: the check at the end of Update re-enables collisions half
        // a second after this timestamp.
        timeToCollide = Time.timeSinceLevelLoad;
        isCollisionEnable = true;
        iscollided = false;
		rigidbody.centerOfMass = Center_of_Mass;
        isForwardGear = true;
        apply_gas = false;
        apply_brakes = false;

        // Stored as an int and compared against RuntimePlatform values cast the same way.
        platform = (int)Application.platform;
        carscript = GetComponent<CarController>();
        flag = false;


        divider = (270f / PlayerPrefs.GetInt("steer", 10));

        // Four-wheel drive is on only when the stored value is exactly 1; missing keys read as 0.
        isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;

        sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle", typeof(AudioClip));
        handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));
        // The idle source is added at runtime, so it is never one set in the inspector. It loops
        // and starts two seconds after Start.
        carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
        carIdle_audio.clip = sound_carIdle;
        carIdle_audio.playOnAwake = false;
        carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
        carIdle_audio.volume = 0.6f;
        carIdle_audio.loop = true;
        carIdle_audio.PlayDelayed(2f);
    }

    /// <summary>
    /// Only flips the two sound flags; the audio itself is left untouched.
    /// </summary>
    public void SoundPlayOneTime()
    {
        soundPlay = false;
        soundStopFlag = true;
    }

    public void SoundStop()
    {
        carIdle_audio.Stop();
        soundStopFlag = false;
        soundPlay = true;
    }

    public void isGameStarted(bool temp)
    {
        isGameStart = temp;
    }

    /// <summary>
    /// Only the gear pad sprite changes; isForwardGear keeps its value.
    /// </summary>
    public void Default()
    {
        GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
        }

		// Reads the static pause flag, which is shared by every instance and reset to false in
		// Start.
		if (!pause)
        {

            GasPad.SetActive(true);
            BreakPad.SetActive(true);
            // Brake torque is cleared first, then reapplied below only if braking is chosen this
            // frame.
            GetCollider(0).brakeTorque = 0;
            GetCollider(1).brakeTorque = 0;
            GetCollider(2).brakeTorque = 0;
            GetCollider(3).brakeTorque = 0;
            ray = hcamera.ScreenPointToRay(Input.mousePosition);
            if (Input.touchCount > 0)
            {
                // When a touch exists, the first touch replaces the mouse position for this
                // initial ray.
                ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
            }
            // Update Center of Mass
            rigidbody.centerOfMass = Center_of_Mass;
            Center_of_Mass_Break = Center_of_Mass;
            GasPad.transform.localRotation = Quaternion.identity;
            BreakPad.transform.localRotation = Quaternion.identity;

            // Power and brake are rebuilt every frame; only the apply flags and the gear carry
            // over between frames.
            power = 0;
            brake = 0;



            int i = 0;
            Touch cTouch;
            int touchCount = Input.touchCount;
            if (touchCount == 0)
            {
                // On mobile, lifting every finger clears both flags, so no input means no drive.
                if (platform == (int)RuntimePlatform.Android || platform == (int)RuntimePlatform.IPhonePlayer)
                {
                    power = 0;
                    brake = 0;

                    apply_brakes = false;
                    apply_gas = false;
                }

            }
            touchDown = false;
            // Only the editor platforms use mouse input; standalone and mobile builds both take
            // the touch loop below.
            if (platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor) // PC controls
            {
                ray = hcamera.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    // Gas is checked while the button is held, every frame. Brake and gear are
                    // checked only on the press frame, so the gear toggles once per click and the
                    // brake stays latched.
                    if (Input.GetMouseButton(0))
                    {
                        if (hit.collider.gameObject == hornButton && !EngineStart)
                        {
                            audio.PlayOneShot(hornSound);
                        }
                        if (hit.collider.gameObject == GasPad)
                        {
                            Debug.Log(hit.collider.gameObject.name);
                            apply_gas = true;
                            apply_brakes = false;
                            touchDown = true;
                        }

                    }
                    if (Input.GetMouseButtonDown(0))
                    {
                        if (hit.collider.gameObject == BreakPad)
                        {
                            Debug.Log(hit.collider.gameObject.name);
                            apply_brakes = true;
                            apply_gas = false;
                        }

                        if (hit.collider.gameObject == GearPad)
                        {
                            Debug.Log(hit.collider.gameObject.name);
                            if (isForwardGear)
                            {
                               hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
                            }
                            else
                            {
                               hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
                            }
                            isForwardGear = !isForwardGear;
                        }
                    }

                    // A release clears the flags only when the pointer is still over the gas or
                    // brake pad.
                    if (Input.GetMouseButtonUp(0))
                    {
                        print(" stop");
                        if (Physics.Raycast(ray, out hit))
                        {
                            print("gase stop");
                            if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad)
                            {
                                power = 0;
                                brake = 0;
                                apply_brakes = false;
                                apply_gas = false;
                            }
                        }
                    }

                }
				if (touchDown)
				{
					// While gas is held, pitch climbs 0.01 per frame until it passes 1.4, ending
					// near 1.41 (about 41 frames from 1.0).
					if (carIdle_audio.pitch <= 1.4f)
					{
						carIdle_audio.pitch += 0.01f;
					}
				
				}
				else if(!touchDown)
				{
					// Once released, pitch drops 0.02 per frame while above 1, so it settles just
					// under 1, e.g. 1.01 becomes 0.99.
					if(carIdle_audio.pitch > 1f)
					{
						carIdle_audio.pitch = carIdle_audio.pitch-0.02f;
					}
					else if (carIdle_audio.pitch < 0)
					{
						carIdle_audio.pitch = 0;
					}
				}

            }
            else
            {

				print ("entercondition elsee ");
				bool isTouchGasPad = false;
                // Handles Began and Ended per finger. Once isGameOver is set through
                // SetGameOverWithCrash, touches are ignored.
                while (i < touchCount && !isGameOver)
                {

                    cTouch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(cTouch.position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (cTouch.phase == TouchPhase.Began)
                        {
                            if (hit.collider.gameObject == hornButton && StartTheCar)
                            {
                                audio.PlayOneShot(hornSound);
                            }
                            if (hit.collider.gameObject == GasPad)
                            {
                                apply_gas = true;
                                apply_brakes = false;
                                touchDown = true;
                            }

                            if (hit.collider.gameObject == BreakPad)
                            {
                                apply_brakes = true;
                                apply_gas = false;
                            }

                            if (hit.collider.gameObject == GearPad)
                            {
                                if (isForwardGear)
                                {
                                   hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
                                    
                                }
                                else
                                {
                                   hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
                                    
                                }
                                isForwardGear = !isForwardGear;
                            }

                        }
                        if (cTouch.phase == TouchPhase.Ended)
                        {
                            if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad)
                            {
                                power = 0;
                                brake = 0;
                                apply_brakes = false;
                                apply_gas = false;
                            }
                        }

                    }
                    i++;
                }

				// A second pass recomputes touchDown as "any finger currently over GasPad" in any
				// phase, so gas holds while other fingers lift.
				touchDown = false;
				i = 0;
				while (i < touchCount && !isGameOver)
				{
					
					cTouch = Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(cTouch.position);
					if (Physics.Raycast(ray, out hit))
					{
						if(hit.collider.gameObject == GasPad)
						{
							touchDown = true;
							break;
						}
					}
					i++;
				}
				// This block runs only while the idle sound is playing. A finger sliding off the
				// gas clears apply_gas once pitch is at least 1.
				if(carIdle_audio.isPlaying)
				{
					if (touchDown)
					{
						if (carIdle_audio.pitch <= 1.4f)
						{
							carIdle_audio.pitch += 0.01f;
							apply_gas = true;
							apply_brakes = false;
						}
						
					}
					else if(!touchDown && carIdle_audio.pitch >= 1f)
					{
						carIdle_audio.pitch = carIdle_audio.pitch-0.02f;
						power = 0;
						brake = 0;
						apply_gas = false;
					}

				}
              
            }
            // Check , which control type is ON
       
                if (apply_gas)
                {

                    GasPad.transform.localRotation = Quaternion.Euler(30, 0, 0);

                        if (isForwardGear)
                        {
                            power = 0.6f;
                        }
                        else
                        {
                            power = -0.6f;
                        }



                }
                else if (apply_brakes)
                {
                    BreakPad.transform.localRotation = Quaternion.Euler(30, 0, 0);
					Debug.Log(rigidbody.velocity.sqrMagnitude);
					// Brake torque scales with mass, e.g. a mass of 1500 gives 150.
					brake = (rigidbody.mass * 0.1f);
                }
            
			
			// Scales the throttle fraction to torque; when braking, power is already 0, so this
			// stays 0.
			power = power * enginePower;
            
            //steering controller
            
            GetCollider(0).steerAngle = steer;
            GetCollider(1).steerAngle = steer;


            // While braking, the motor torque is zeroed so the drive does not fight the brake.
            if (brake > 0)
            {
                GetCollider(0).brakeTorque = brake;
                GetCollider(1).brakeTorque = brake;
                GetCollider(2).brakeTorque = brake;
                GetCollider(3).brakeTorque = brake;

                GetCollider(0).motorTorque = 0;
                GetCollider(1).motorTorque = 0;
                GetCollider(2).motorTorque = 0;
                GetCollider(3).motorTorque = 0;

            }
            else
            {
                GetCollider(0).brakeTorque = 0;
                GetCollider(1).brakeTorque = 0;
                GetCollider(2).brakeTorque = 0;
                GetCollider(3).brakeTorque = 0;
                // Rear wheels are always driven; the front wheels are added only under four-wheel
                // drive.
                GetCollider(2).motorTorque = power;
                GetCollider(3).motorTorque = power;
                if (isFourWheelDrive)
                {
                    GetCollider(0).motorTorque = power;
                    GetCollider(1).motorTorque = power;
                }
                if (isMoreTyres)
                {
                }

            }
            // With "steering" 0, the disks follow the collider angle. Otherwise they follow device
            // tilt, e.g. acceleration.x 0.5 gives 10°. This is visual only, since the colliders
            // still use steer.
            if (PlayerPrefs.GetInt("steering") == 0)
            {
                frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
                frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);
            }
            else
            {
                frdisks[0].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
                frdisks[1].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
            }



                // rpm × 6 converts revolutions per minute to degrees per second: 100 rpm is
                // 600°/s, about 10° per frame at 60 fps.
                tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
                tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
                tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
                tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
            if (isMoreTyres)
                {
                    // The extra tyres copy the rear collider speeds.
                    tyre[4].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
                    tyre[5].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
                }

            if (Time.timeSinceLevelLoad - timeToCollide > 0.5 && !isCollisionEnable)
            {
                isCollisionEnable = true;
            }

        
        }
        else  //pause mode
        {
            // Hiding the pads stops rays from hitting them. Motor torque is left as last set;
            // Pause() is what zeroes the rear motor torque.
            GasPad.SetActive(false);
            BreakPad.SetActive(false);
            GetCollider(0).brakeTorque = 50;
            GetCollider(1).brakeTorque = 50;
            GetCollider(2).brakeTorque = 50;
            GetCollider(3).brakeTorque = 50;

        }
       
    }


    public void stopAllSounds()
    {
        carIdle_audio.Stop();
    }


    // Get collider information
    WheelCollider GetCollider(int n) {
		// Looks up the component on every call, so it is called many times per frame.
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	/// <summary>
	/// Sets isPaused, not the static pause flag. The heavy brake (mass 1500 gives 1350) lasts only
	/// until the next unpaused Update clears brake torque.
	/// </summary>
	public void Pause(bool val)
	{
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		GetCollider (0).brakeTorque = (rigidbody.mass * 0.9f);
		GetCollider (1).brakeTorque = (rigidbody.mass * 0.9f);
		GetCollider (2).brakeTorque = (rigidbody.mass * 0.9f);
		GetCollider (3).brakeTorque = (rigidbody.mass * 0.9f);
		GetCollider (2).motorTorque = 0;
		GetCollider (3).motorTorque = 0;
	}
	private void SetGameOverWithCrash(bool val)
	{
		isGameOver = val;
	}

    void OnCollisionEnter(Collision collision)
    {
    }

    void OnCollisionStay(Collision collision)
    {
          // While touching a "forc" object, enginePower is 30, which doubles forward power from 9
          // to 18. On exit it becomes 15, whatever the inspector value was.
          if (collision.collider.tag == "forc")
            {
                enginePower = 30f;
            }
    }

    void OnCollisionExit(Collision collision)
    {
                if (collision.collider.tag == "forc")
                {
                    enginePower = 15f;
                }
    }
    float timeToCollide;
    Texture2D handleTexture;  
    RaycastHit hitinside;
    bool StartTheCar = false;
    public AudioClip Carignition;
    public GameObject StartTheCarText;
    public GameObject hornButton;
    public AudioClip hornSound;
    public float Brake = 0;
    bool iscollided = false;
    public bool isMoreTyres = false;
    public static bool pause = false;
    bool touchDown;
    public float forceStrength;
    bool isGoingForward;
    bool isGoingReverse;

    private string previousCollider = string.Empty;
    bool EngineStart = true;

    public bool soundPlay = true;
    public bool soundStopFlag = true;

    /// <summary>
    /// These helpers look only at the first touch.
    /// </summary>
    private bool isTouchDown()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                return true;
            }
        }
        return false;
    }

    private bool isTouchMoved()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                return true;
            }
        }
        return false;
    }

    private bool isTouchEnded()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                return true;
            }
        }
        return false;
    }


}

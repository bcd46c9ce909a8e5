/*
 * Drives a wheeled Rigidbody car from keyboard axes or on-screen mobile controls, and keeps its
 * sounds, lights, effects and dashboard in step with its speed. Update samples the body's velocity
 * into Mph and Kmh and a forward/backward sign (PositionZ), and it reads the saved control scheme.
 * FixedUpdate then runs a fixed chain of steps. Every step reads those values and the Horizontal,
 * Vertical and Brake state that ControlSettings writes first. Steering angle, drift stiffness, the
 * backfire timer and the reset timer are fields carried across physics steps, so each step builds
 * on the previous one. Awake must find the tagged UI and mobile-control objects before anything
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarPhysics : MonoBehaviour
{
    [Header("Wheel Settings")]
    public WheelCollider WheelColliderFL;
    public WheelCollider WheelColliderFR;
    public WheelCollider WheelColliderRL;
    public WheelCollider WheelColliderRR;

    [Header("Configurations")]
    public int CurrentGear = 0;
    /// <summary>
    /// Read as speed limits in the same units as Mph, not as ratios. GearsSetting picks the first
    /// entry above Mph as the gear, and the entry before it is that gear's lower bound.
    /// </summary>
    public int[] GearRatio;

    [HideInInspector]
    public bool Brake = false;
    [HideInInspector]
    public bool Smoke = false;

    /// <summary>
    /// Its local position, scaled by the car's transform scale, becomes the Rigidbody centre of
    /// mass. It is applied in Start and again every step in ChassisSetting.
    /// </summary>
    public Transform COM;
    public GameObject chassis;
    public GameObject SteeringWheel;

    /// <summary>
    /// Smoothed across steps by ChassisSetting, so it has to persist as a field. verticalLean below
    /// is simply recomputed each step.
    /// </summary>
    private float horizontalLean;
    private float verticalLean;
    private Rigidbody Rigidbody;
    [Header("Light Settings")]
    public GameObject HeadLights;
    public GameObject BrakeLights;
    public GameObject BackLights;
    [HideInInspector]
    public bool BrakeLight = false;
    [HideInInspector]
    public bool FrontLight = false;
    [HideInInspector]
    public bool BackLight = false;

    [Header("Sound Settings")]
    public AudioSource Engine;
    public AudioSource Speed;
    public AudioSource Skid;
    public AudioSource Crash;

    [Header("DashBoard Settings")]
    public float Mph;
    /// <summary>
    /// Mph and Kmh are the velocity magnitude times fixed factors, so they are never negative.
    /// Travel direction comes only from PositionZ. Every speed threshold in this class compares
    /// against Mph.
    /// </summary>
    public float Kmh;
    float SpeedoMph;
    public Text KmhUIText;
    public Text GearUIText;
    public RectTransform RPMNeedle;
    public RectTransform KMHNeedle;


    [Header("Prefab Settings")]
    public GameObject SkidPrefab;
    public GameObject SparkEffect;
    public GameObject FireEffect;

    [Header("Smoke Settings")]
    public ParticleEmitter NormalExhaustGas;
    public ParticleEmitter HeavyExhaustGas;

    [Header("Android Settings")]
    public float Horizontal;
    public float Vertical = 0;
    AndroidControl Mobile;
    /// <summary>
    /// Scheme index read from PlayerPrefs key "Control" every frame: 0 uses the steering UI, 1 the
    /// left/right buttons, 2 automatic gas. GetInt returns 0 when the key was never saved.
    /// </summary>
    int Control = 0;

    public GameObject ButtonUI;
    public GameObject SteeringUI;
    public GameObject ButtonUIAutoGas;
    public bool AndroidControl;

    //Back Gas
    float PositionZ;

    [Header("Steer Settings")]
    public float SteerAngle = 10;
    public float MinSteeringAngle = 15;
    public float MiddleSteeringAngle = 5;
    public float MaxSteeringAngle = 3.5f;
    public float HighSteeringAngle = 3.5f;
    /// <summary>
    /// Scales the difference in suspension travel between left and right wheels into the anti-roll
    /// force.
    /// </summary>
    public float AntiRoll = 10000;
    public float EngineTorque = 600;
    public float MaxSpeed = 150;
    public float BackSpeed = 40;
    public float BrakeTorgue = 500;
    public float chassisVerticalLean = 4;
    public float chassisHorizontalLean = 4;

    [Header("Special Settings")]
    public bool Backfire = true;

    public bool isSteering = true;

    /// <summary>
    /// Counts down by 3 per second while throttle is above 0.5. The first backfire comes after
    /// about 1.67 s (5/3), and later ones after about 5 s, because FireFalse resets it to 15.
    /// </summary>
    float FireTime = 5f;
    /// <summary>
    /// Starts above the 4 s threshold used in ResetCar, so the first time the car is found tipped
    /// it is righted on that very step.
    /// </summary>
    float resetTime = 10f;
    /// <summary>
    /// Sideways friction stiffness shared by all four wheels. HandBrakeSetting keeps it between 0.3
    /// while drifting and 2 when grip has recovered.
    /// </summary>
    float Stiffness = 2;

    /// <summary>
    /// Each lookup throws if its tag is missing from the scene, and the found objects replace
    /// whatever was assigned to these fields in the Inspector.
    /// </summary>
    private void Awake()
    {
        Mobile = GameObject.FindGameObjectWithTag("Mobile").GetComponent<AndroidControl>();
        ButtonUIAutoGas = GameObject.FindGameObjectWithTag("UIAutomatic");
        SteeringUI = GameObject.FindGameObjectWithTag("UISteering");
        ButtonUI = GameObject.FindGameObjectWithTag("UILeftRight");

        GearUIText = GameObject.FindGameObjectWithTag("Gear").GetComponent<Text>();
        KmhUIText = GameObject.FindGameObjectWithTag("Kmh").GetComponent<Text>();
        RPMNeedle = GameObject.FindGameObjectWithTag("NeedLeeRPM").GetComponent<RectTransform>();
        KMHNeedle = GameObject.FindGameObjectWithTag("NeedLeeMPH").GetComponent<RectTransform>();

    }
    /// <summary>
    /// Capping angular velocity at 5 limits how fast the body can spin. The centre of mass is
    /// scaled by hand: COM at (0, -0.5, 0) with scale 2 becomes (0, -1, 0).
    /// </summary>
    void Start()
    {
        Rigidbody = GetComponent<Rigidbody>();
        Rigidbody.maxAngularVelocity = 5;

        Rigidbody.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);

    }
    /// <summary>
    /// Runs per frame, so FixedUpdate always works from the speed and scheme sampled in the latest
    /// rendered frame.
    /// </summary>
    void Update()
    {
        Vector3 localVelocity = transform.InverseTransformDirection(Rigidbody.velocity);
        PositionZ = Mathf.Clamp(localVelocity.z, -1f, 1f);
        Control = PlayerPrefs.GetInt("Control");

        Mph = Rigidbody.velocity.magnitude * 2.6f;
        Kmh = Rigidbody.velocity.magnitude * 3.9f; 
        SpeedoMph = Rigidbody.velocity.magnitude * 4.1f;
    }

    /// <summary>
    /// Order matters. ControlSettings comes first so every later step sees this step's input and
    /// brake state. GearsSetting sets the engine pitch before DashBoardSetting turns it into the
    /// RPM needle angle.
    /// </summary>
    void FixedUpdate()
    {
        ControlSettings();
        MotorSettings();
        SteerSetting();
        GearsSetting();
        EngineSettings();
        SkidSetting();
        WheelSlipSetting();
        HeavySettings();
        BackFireSettings();
        LightSetting();
        BrakeSetting();
        HandBrakeSetting();
        SpeedSetting();
        DashBoardSetting();
        WheelCamberSetting();
        AntiRollBars();
        ChassisSetting();
        ResetCar();

        // Extra downforce along the car's own down axis equal to the speed magnitude, e.g. 20
        // units of force at speed 20.
        Rigidbody.AddForce(-transform.up * Rigidbody.velocity.magnitude);
    }
    /// <summary>
    /// Sets Horizontal, Vertical and the brake flags from one input source, and shows only the UI
    /// that matches the active scheme.
    /// </summary>
    void ControlSettings()
    {
        if(!AndroidControl)
        {
            // On keyboard all touch UI is hidden. Space is a full handbrake. S only brakes while
            // moving forward; otherwise it reaches the motor through the Vertical axis as reverse
            // throttle.
            Horizontal = Input.GetAxis("Horizontal");
            Vertical = Input.GetAxis("Vertical");
       
            ButtonUI.SetActive(false);
            SteeringUI.SetActive(false);
            ButtonUIAutoGas.SetActive(false);

            if(Input.GetKey(KeyCode.Space))
            {
                Brake = true;
                Smoke = true;
                BrakeLight = true; 
            }

            else if(Input.GetKey(KeyCode.S) && Mph > 0 && PositionZ > 0) 
            {
                 // Pedal braking sets Brake and BrakeLight but not Smoke, so skid sound and wheel
                 // smoke stay tied to the handbrake.
                 Brake = true;
                 BrakeLight = true;
            }

            else 
            {
                Brake = false;
                BrakeLight = false;
                Smoke = false;
            }

        }

        if(AndroidControl)
        {
            // Same priority as on keyboard: the handbrake button wins, then the pedal while moving
            // forward, else all brake flags clear.
            if(Mobile.HandBrake)
            {
                Brake = true;
                Smoke = true;
                BrakeLight = true;
            }
            else if(Mobile.Brake && Mph > 0 && PositionZ > 0)
            {
                 Brake = true;
                 BrakeLight = true;
            }
            else 
            {
                Brake = false;
                BrakeLight = false;
                Smoke = false;
            }
            if(Control == 0)
            {
                // Scheme 0 takes steering from the on-screen wheel's clamped value and throttle
                // from the mobile vertical input.
                Horizontal = Mobile.SteeringControl.GetClampedValue();
                Vertical = Mobile.Vertical;

                ButtonUI.SetActive(false);
                SteeringUI.SetActive(true);
                ButtonUIAutoGas.SetActive(false);
            }
            else if(Control == 1)
            {
                Horizontal = Mobile.Horizontal;
                Vertical = Mobile.Vertical;

                ButtonUI.SetActive(true);
                SteeringUI.SetActive(false);
                ButtonUIAutoGas.SetActive(false);
            }
              else if(Control == 2)
            {
                // In automatic gas mode gas is forced on unless Back is held. Vertical is still
                // read from Mobile.Vertical afterwards.
                if(!Mobile.Back)
                {
                      Mobile.Gas = true;
                }
                else
                {
                     Mobile.Gas = false;
                }
              
                Horizontal = Mobile.Horizontal;
                Vertical = Mobile.Vertical;

                ButtonUI.SetActive(false);
                SteeringUI.SetActive(false);
                ButtonUIAutoGas.SetActive(true);
            }

        }

    }
    /// <summary>
    /// Rear-wheel drive: torque is EngineTorque times throttle, e.g. 600 × 0.5 = 300 on each rear
    /// wheel. Forward torque is cut at MaxSpeed. Because Mph has no sign, reverse torque is cut
    /// whenever total speed reaches BackSpeed, in either direction of travel.
    /// </summary>
    void MotorSettings()
    {
        WheelColliderRL.motorTorque = EngineTorque * Vertical;
        WheelColliderRR.motorTorque = EngineTorque * Vertical;

        if(WheelColliderRL.motorTorque >= 1 && Mph >= MaxSpeed)
        {
            WheelColliderRL.motorTorque = 0;
            WheelColliderRR.motorTorque = 0;
        }

        if(WheelColliderRL.motorTorque <= -1 && Mph >= BackSpeed)
        {
            WheelColliderRL.motorTorque = 0;
            WheelColliderRR.motorTorque = 0;
        }
    }


    /// <summary>
    /// Applies the current SteerAngle to the front wheels, then moves SteerAngle toward the limit
    /// for the current speed band, so a change takes effect on the next step.
    /// </summary>
    void SteerSetting()
    {
        WheelColliderFL.steerAngle = SteerAngle * Horizontal;
        WheelColliderFR.steerAngle = SteerAngle * Horizontal;

        if(isSteering)
        {
            // The steering wheel model turns 189 degrees per unit of input about its local y axis.
            SteeringWheel.transform.localRotation = Quaternion.Euler(SteeringWheel.transform.localEulerAngles.x, -Horizontal * 189, SteeringWheel.transform.localEulerAngles.z);
        }

        // Below 40 the angle widens at 4 degrees per second up to MinSteeringAngle, e.g. from 10
        // to 15 takes 1.25 s. Speeds of exactly 40, 63 or 100 match no branch, so the angle holds.
        if(Mph < 40)
        {
            SteerAngle += Time.deltaTime * 4;
            if (SteerAngle >= MinSteeringAngle)
            {
                SteerAngle = MinSteeringAngle;
            }
        }
        else if (Mph > 40 && Mph < 63)
        {
            SteerAngle -= Time.deltaTime * 4;
            // When the angle is already below this band's floor (e.g. 3.5 after fast driving),
            // subtracting and then clamping snaps it up to the floor.
            if (SteerAngle <= MiddleSteeringAngle)
            {
                SteerAngle = MiddleSteeringAngle;
            }
        }
        else if (Mph > 63 && Mph < 100)
        {
            SteerAngle -= Time.deltaTime * 4;
            if (SteerAngle <= MaxSteeringAngle)
            {
                SteerAngle = MaxSteeringAngle;
            }
        }
        else if (Mph > 100)
        {
            SteerAngle -= Time.deltaTime * 4;
            if (SteerAngle <= HighSteeringAngle)
            {
                SteerAngle = HighSteeringAngle;
            }
        }
    }
    /// <summary>
    /// Picks the gear by speed, then sets the engine pitch from the position within that gear. With
    /// GearRatio {20, 40, 60} and Mph 30, the gear is 1 with range 20 to 40. That puts the car
    /// halfway through the gear, so the pitch is 1.5. Within any gear the pitch runs from 1 to 2;
    /// past the last entry the last gear holds and the pitch rises above 2.
    /// </summary>
    void GearsSetting()
    {
        for (CurrentGear = 0; CurrentGear < GearRatio.Length - 1; CurrentGear++)
        {
            if (GearRatio[CurrentGear] > Mph)
            {
                break;
            }
        }

        float gearMinSpeed = 0;
        float gearMaxSpeed = 0;

        if (CurrentGear == 0)
        {
            gearMinSpeed = 0;
        }
        else
        {
            gearMinSpeed = GearRatio[CurrentGear - 1];
        }

        gearMaxSpeed = GearRatio[CurrentGear];

        float gearSpeedDifference = gearMaxSpeed - gearMinSpeed;
        float speedDifferencePercentage = (Mph - gearMinSpeed) / gearSpeedDifference;
        float enginepitch = speedDifferencePercentage + 1;

        Engine.pitch = enginepitch;

    }
    /// <summary>
    /// Engine volume fades at 1 per second toward 0.7 under any throttle, forward or reverse, and
    /// toward 0.3 at idle.
    /// </summary>
    void EngineSettings()
    {
        if (Vertical > 0 || Vertical < 0)
        {
            Engine.volume += Time.deltaTime;
            if (Engine.volume >= 0.7f)
            {
                Engine.volume = 0.7f;
            }
        }
        else
        {
            Engine.volume -= Time.deltaTime;
            if (Engine.volume <= 0.3f)
            {
                Engine.volume = 0.3f;
            }
        }
    }
    /// <summary>
    /// Uses only the rear-right wheel's sideways slip. Above 0.05 the skid sound plays (louder
    /// above 0.07), and above 0.08 skid marks appear. Between 0.05 and 0.08 the marks keep their
    /// previous state.
    /// </summary>
    void SkidSetting()
    {
        WheelHit CorrespondingGroundHit;
        WheelColliderRR.GetGroundHit(out CorrespondingGroundHit);

        if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 0.05f)
        {
            Skid.enabled = true;
            if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) < 0.07f)
            {
                Skid.volume = 0.5f;
            }
            else
            {
                Skid.volume = 0.8f;
            }

            if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 0.08f)
            {
                SkidPrefab.SetActive(true);
            }

        }
        else if (Brake && Mph > 15)
        {
            if (Smoke)
            {
                Skid.enabled = true;
            }
            SkidPrefab.SetActive(true);
        }
        else
        {
            Skid.enabled = false;
            SkidPrefab.SetActive(false);
        }
    }
    /// <summary>
    /// Switches every child ellipsoid emitter together, based only on rear-right slip. Its 0.15
    /// threshold is higher than the skid sound's, so smoke needs a harder slide.
    /// </summary>
    void WheelSlipSetting()
    {
        EllipsoidParticleEmitter[] WheelSlip = GetComponentsInChildren<EllipsoidParticleEmitter>();
        foreach (EllipsoidParticleEmitter Slip in WheelSlip)
        {
            WheelHit CorrespondingGroundHit;
            WheelColliderRR.GetGroundHit(out CorrespondingGroundHit);

            if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 0.15f)
            {
                Slip.emit = true;
            }
            else if (Smoke && Mph > 15)
            {
                Slip.emit = true;
            }
            else
            {
                Slip.emit = false;
            }

        }
    }
    /// <summary>
    /// Both emitters are optional and are checked before use. Normal exhaust shows below 20 Mph;
    /// heavy exhaust only below 10 Mph with throttle above 0.1.
    /// </summary>
    void HeavySettings()
    {
        if (NormalExhaustGas)
        {
            if (Mph < 20)
            {
                NormalExhaustGas.emit = true;
            }
            else
            {
                NormalExhaustGas.emit = false;
            }
        }
        if (HeavyExhaustGas)
        {
            if (Mph < 10 && Vertical > 0.1f)
            {
                HeavyExhaustGas.emit = true;
            }
            else
            {
                HeavyExhaustGas.emit = false;
            }
        }
    }
    /// <summary>
    /// Once FireTime drops below zero the effect is shown, and FireFalse is queued for 0.3 s later
    /// to hide it and restart the countdown. Turning Backfire off hides the effect every step.
    /// </summary>
    void BackFireSettings()
    {

        if (Backfire)
        {
            if (Vertical > 0.5f)
            {
                FireTime -= Time.deltaTime * 3;
                if (FireTime < 0)
                {                
                    FireEffect.SetActive(true);
                    Invoke("FireFalse", 0.3f);
                
                }
            }
        }
        else
        {
            FireEffect.SetActive(false);
        }
    }

    /// <summary>
    /// Reset to 15 rather than the initial 5, so later backfires are spaced about 5 s apart at the
    /// 3-per-second countdown.
    /// </summary>
    void FireFalse()
    {
        FireEffect.SetActive(false);
        FireTime = 15;
    }
    void LightSetting()
    {
        // && binds tighter than ||: the lights show either when nearly stopped without throttle,
        // or when both brake flags are set.
        if (Vertical < 0.1 && Mph < 1 || Brake && BrakeLight)
        {
            BrakeLights.SetActive(true);
        }
        else
        {
            BrakeLights.SetActive(false);
        }

        if (FrontLight)
        {
            HeadLights.SetActive(true);
        }
        else
        {
            HeadLights.SetActive(false);
        }

        // Reverse lights need reverse throttle while actually moving backwards; pressing reverse
        // while still rolling forward does not light them.
        if (Vertical < 0 && PositionZ < 0)
        {
            BackLight = true;
            BackLights.SetActive(true);
        }
        else
        {
            BackLight = false;
            BackLights.SetActive(false);
        }
    }
    /// <summary>
    /// Braking also raises body drag from 0.05 to 0.55 on top of the brake torque on all four
    /// wheels.
    /// </summary>
    void BrakeSetting()
    {
        if (Brake)
        {
            Rigidbody.drag = 0.55f;
            WheelColliderFL.brakeTorque = BrakeTorgue;
            WheelColliderFR.brakeTorque = BrakeTorgue;
            WheelColliderRL.brakeTorque = BrakeTorgue;
            WheelColliderRR.brakeTorque = BrakeTorgue;
        }
        else
        {
            Rigidbody.drag = 0.05f;
            WheelColliderFL.brakeTorque = 0;
            WheelColliderFR.brakeTorque = 0;
            WheelColliderRL.brakeTorque = 0;
            WheelColliderRR.brakeTorque = 0;

        }
    }
    /// <summary>
    /// Rebuilds the sideways friction curve every step with the same shape and changes only its
    /// stiffness. Mobile.HandBrake is read here in keyboard mode too.
    /// </summary>
    void HandBrakeSetting()
    {
        WheelHit CorrespondingGroundHit;
        WheelFrictionCurve SidewaysFriction;

        SidewaysFriction = new WheelFrictionCurve();

        WheelColliderRR.GetGroundHit(out CorrespondingGroundHit);

        // Drifting means rear-right slip above 0.1 above 50 Mph. Grip then drops by 0.005 per
        // physics step down to 0.3, so going from 2 to 0.3 takes 340 steps. The stiffness assigned
        // is the value from before this step's decrement.
        if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 0.1f && Mph > 50)
        {
            SidewaysFriction.extremumSlip = 1f;
            SidewaysFriction.extremumValue = 4f;
            SidewaysFriction.asymptoteSlip = 1f;
            SidewaysFriction.asymptoteValue = 15f;
            SidewaysFriction.stiffness = Stiffness;

            if (Stiffness > 0.3f)
            {
                Stiffness -= 0.005f;
                if (Stiffness <= 0.3f)
                {
                    Stiffness = 0.3f;
                }
            }

            WheelColliderFL.sidewaysFriction = SidewaysFriction;
            WheelColliderFR.sidewaysFriction = SidewaysFriction;
            WheelColliderRL.sidewaysFriction = SidewaysFriction;
            WheelColliderRR.sidewaysFriction = SidewaysFriction;
        }

        else if (Mobile.HandBrake)
        {
            // The handbrake button sets a fixed stiffness of 0.6 and leaves the Stiffness field
            // untouched, so grip resumes from its last value on release.
            SidewaysFriction.extremumSlip = 1f;
            SidewaysFriction.extremumValue = 4f;
            SidewaysFriction.asymptoteSlip = 1f;
            SidewaysFriction.asymptoteValue = 15f;
            SidewaysFriction.stiffness = 0.6f;

            WheelColliderFL.sidewaysFriction = SidewaysFriction;
            WheelColliderFR.sidewaysFriction = SidewaysFriction;
            WheelColliderRL.sidewaysFriction = SidewaysFriction;
            WheelColliderRR.sidewaysFriction = SidewaysFriction;
        }
        else
        {
            SidewaysFriction.extremumSlip = 1f;
            SidewaysFriction.extremumValue = 4f;
            SidewaysFriction.asymptoteSlip = 1f;
            SidewaysFriction.asymptoteValue = 15f;
            SidewaysFriction.stiffness = Stiffness;

            // Grip recovers by 0.005 per step. The 1.99 check snaps to exactly 2, because repeated
            // float steps may not land on 2.
            if (Stiffness < 2)
            {
                Stiffness += 0.005f;
                if (Stiffness >= 1.99f)
                {
                    Stiffness = 2;
                }
            }

            WheelColliderFL.sidewaysFriction = SidewaysFriction;
            WheelColliderFR.sidewaysFriction = SidewaysFriction;
            WheelColliderRL.sidewaysFriction = SidewaysFriction;
            WheelColliderRR.sidewaysFriction = SidewaysFriction;
        }
    }
    /// <summary>
    /// Wind volume rises with speed, Mph / 150, and is capped at 0.5, which is reached at 75 Mph.
    /// </summary>
    void SpeedSetting()
    {
        Speed.volume = Mph / 150;

        if (Speed.volume > 0.5f)
        {
            Speed.volume = 0.5f;
        }
    }
    void DashBoardSetting()
    {
        // The text field tagged Kmh displays Mph, padded to three digits: a speed of 7 shows
        // "007".
        GearUIText.text = CurrentGear.ToString("0");
        KmhUIText.text = Mph.ToString("000");

        // The speed needle turns one degree per Kmh. The RPM needle is offset from -90 by 290
        // degrees per unit of engine pitch, which spans 1 to 2 within a gear.
        KMHNeedle.eulerAngles = new Vector3(KMHNeedle.eulerAngles.x, KMHNeedle.eulerAngles.y, -Kmh);
        RPMNeedle.eulerAngles = new Vector3(RPMNeedle.eulerAngles.x, RPMNeedle.eulerAngles.y, -90 - (Engine.pitch * 290));
    }
    /// <summary>
    /// Travel is the fraction of suspension extension, from contact point to wheel centre minus
    /// radius over suspension distance, and it stays 1 when the wheel is airborne. The extended
    /// side is pushed down and the compressed side up. With travel 0.6 left and 0.4 right and
    /// AntiRoll 10000, that gives 2000 down on the left and 2000 up on the right.
    /// </summary>
    void AntiRollBars()
    {
        WheelHit FrontHit;
       
        float travelL = 1.0f;
        float travelR = 1.0f;

        var groundedL = WheelColliderFL.GetGroundHit(out FrontHit);
        if (groundedL)
            travelL = (-WheelColliderFL.transform.InverseTransformPoint(FrontHit.point).y - WheelColliderFL.radius) / WheelColliderFL.suspensionDistance;

        // The same hit variable is reused for the right wheel, after the left wheel's travel has
        // already been computed from it.
        var groundedR = WheelColliderFR.GetGroundHit(out FrontHit);
        if (groundedR)
            travelR = (-WheelColliderFR.transform.InverseTransformPoint(FrontHit.point).y - WheelColliderFR.radius) / WheelColliderFR.suspensionDistance;

        var antiRollForce = (travelL - travelR) * AntiRoll;

        if (groundedL)
            Rigidbody.AddForceAtPosition(WheelColliderFL.transform.up * -antiRollForce, WheelColliderFL.transform.position);
        if (groundedR)
            Rigidbody.AddForceAtPosition(WheelColliderFR.transform.up * antiRollForce, WheelColliderFR.transform.position);

        WheelHit RearHit;
        float travelLR = 1.0f;
        float travelRR = 1.0f;

        var groundedLR = WheelColliderRL.GetGroundHit(out RearHit);
        if (groundedLR)
            travelLR = (-WheelColliderRL.transform.InverseTransformPoint(RearHit.point).y - WheelColliderRL.radius) / WheelColliderRL.suspensionDistance;

        var groundedRR = WheelColliderRR.GetGroundHit(out RearHit);
        if (groundedRR)
            travelRR = (-WheelColliderRR.transform.InverseTransformPoint(RearHit.point).y - WheelColliderRR.radius) / WheelColliderRR.suspensionDistance;

        var antiRollForceR = (travelLR - travelRR) * AntiRoll;

        if (groundedLR)
            Rigidbody.AddForceAtPosition(WheelColliderRL.transform.up * -antiRollForceR, WheelColliderRL.transform.position);
        if (groundedRR)
            Rigidbody.AddForceAtPosition(WheelColliderRR.transform.up * antiRollForceR, WheelColliderRR.transform.position);

        // Extra yaw torque of 5000 per unit of steering input, applied only with both rear wheels
        // on the ground.
        if (groundedRR && groundedLR)
        {
            Rigidbody.AddRelativeTorque(Vector3.up * Horizontal * 5000);
        }
    }
    /// <summary>
    /// Visual tilt of the chassis model only. Pitch is -Vertical degrees. Roll follows the yaw rate
    /// times chassisHorizontalLean, signed by the direction of rear-right slip, smoothed at 3 ×
    /// deltaTime and clamped to ±3 degrees.
    /// </summary>
    void ChassisSetting()
    {
        verticalLean = -Vertical;

        WheelHit CorrespondingGroundHit;
        WheelColliderRR.GetGroundHit(out CorrespondingGroundHit);

        float slipDirection = Mathf.Clamp(CorrespondingGroundHit.sidewaysSlip, -1, 1);

        // Zero slip counts as -1, so the roll direction always has a sign.
        if (slipDirection > 0)
        {
            slipDirection = 1;
        }
        else
        {
            slipDirection = -1;
        }
        horizontalLean = Mathf.Clamp(Mathf.Lerp(horizontalLean, Mathf.Abs(transform.InverseTransformDirection(Rigidbody.angularVelocity).y) * -slipDirection * chassisHorizontalLean, Time.deltaTime * 3), -3, 3);
        chassis.transform.localRotation = Quaternion.Euler(verticalLean, chassis.transform.localRotation.y + Rigidbody.angularVelocity.z, horizontalLean);

        // The centre of mass is reapplied every step, so moving COM at runtime takes effect on the
        // next physics step.
        Rigidbody.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);

    }
    /// <summary>
    /// Maps each wheel's suspension force from 0 to 8000 onto -1 to 1 degrees of camber; Lerp
    /// clamps, so larger forces stay at 1. For example, a force of 4000 gives 0. Left wheels get
    /// the negated angle so both sides tilt symmetrically.
    /// </summary>
    public void WheelCamberSetting()
    {

        WheelHit WheelCamberFL;
        WheelColliderFL.GetGroundHit(out WheelCamberFL);

        float camberWheelFL = Mathf.Lerp(-1f, 1f, WheelCamberFL.force / 8000);

        WheelHit WheelCamberFR;
        WheelColliderFR.GetGroundHit(out WheelCamberFR);

        float camberWheelFR = Mathf.Lerp(-1f, 1f, WheelCamberFR.force / 8000);


        WheelHit WheelCamberRL;
        WheelColliderRL.GetGroundHit(out WheelCamberRL);

        float camberWheelRL = Mathf.Lerp(-1f, 1f, WheelCamberRL.force / 8000);


        WheelHit WheelCamberRR;
        WheelColliderRR.GetGroundHit(out WheelCamberRR);

        float camberWheelRR = Mathf.Lerp(-1f, 1f, WheelCamberRR.force / 8000);

        WheelColliderFL.transform.localEulerAngles = new Vector3(WheelColliderFL.transform.localEulerAngles.x, WheelColliderFL.transform.localEulerAngles.y, -camberWheelFL);
        WheelColliderFR.transform.localEulerAngles = new Vector3(WheelColliderFR.transform.localEulerAngles.x, WheelColliderFR.transform.localEulerAngles.y, camberWheelFR);
        WheelColliderRL.transform.localEulerAngles = new Vector3(WheelColliderRL.transform.localEulerAngles.x, WheelColliderRL.transform.localEulerAngles.y, -camberWheelRL);
        WheelColliderRR.transform.localEulerAngles = new Vector3(WheelColliderRR.transform.localEulerAngles.x, WheelColliderRR.transform.localEulerAngles.y, camberWheelRR);
    }

    /// <summary>
    /// Below 5 Mph on a non-kinematic body, roll or pitch between 60 and 300 degrees counts as
    /// tipped. After more than 4 s of accumulated tipped time the car is set upright and lifted 3
    /// units. Roll and pitch share one timer, so a car tipped on both axes reaches the limit twice
    /// as fast.
    /// </summary>
    public void ResetCar()
    {
        if (Mph < 5)
        {
            if (!Rigidbody.isKinematic)
            {
                if (transform.eulerAngles.z < 300)
                {
                    if (transform.eulerAngles.z > 60)
                    {
                        resetTime += Time.deltaTime;
                        if (resetTime > 4)
                        {
                            transform.rotation = Quaternion.identity;
                            transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
                            resetTime = 0;
                        }
                    }
                }
                if (transform.eulerAngles.x < 300)
                {
                    if (transform.eulerAngles.x > 60)
                    {
                        resetTime += Time.deltaTime;
                        if (resetTime > 4)
                        {
                            transform.rotation = Quaternion.identity;
                            transform.position = new Vector3(transform.position.x, transform.position.y + 3, transform.position.z);
                            resetTime = 0;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The impact speed is the same for every contact, so a hard hit above 2.5 plays the crash
    /// sound once per contact and spawns one spark at each contact point.
    /// </summary>
    void OnCollisionEnter(Collision Other)
    {
        if (Other.transform != transform)
        {
            if (Other.contacts.Length > 0)
            {
                for (int i = 0; i < Other.contacts.Length; i++)
                {
                    if (Other.relativeVelocity.magnitude > 2.5f)
                    {
                        Crash.Play();
                        Instantiate(SparkEffect, Other.contacts[i].point, Quaternion.identity);
                    }
                }
            }
        }
    }
}

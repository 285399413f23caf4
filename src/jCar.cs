/*
 * Drives a car body through four WheelColliders that Start builds at runtime beside the wheel
 * meshes and tunes for suspension, radius, mass and friction. Each FixedUpdate reads steering from
 * direksiyon and throttle from the speed field, then runs the automatic gearbox. It averages the
 * driven wheels' rpm into a smoothed engine rpm and looks that up in an efficiency table to get
 * torque. It then writes torque, brake and steer back to the colliders, moves the wheel meshes to
 * match them and sets the engine sound pitch. The geri flag flips the torque blend toward reverse.
 */
using UnityEngine;

/// <summary>
/// Selects which axle's wheels get motor torque; All drives all four.
/// </summary>
public enum JWheelDrive { Front, Back, All }

public class jCar : MonoBehaviour
{
    public GameObject checkForActive;
    private Vector3 ilkpozisyon;
    /// <summary>
    /// When true, driven wheels blend their torque toward minus newTorque instead of plus
    /// newTorque; vites toggles this flag.
    /// </summary>
    public bool geri = false;

    public Transform wheelFR;
    public Transform wheelFL;
    public Transform wheelBR;
    public Transform wheelBL;

    /// <summary>
    /// Source of the steering angle; FixedUpdate negates GetAngle() before using it.
    /// </summary>
    public Direction direksiyon;

    private float totaldist;
    /// <summary>
    /// Metres per second covered per wheel rpm, set in Start from the wheel radius.
    /// </summary>
    private float rpmtodist;

   
     public float  suspensionDistance = 0.2f;
     public float  springs = 1000.0f;
     public float  dampers = 2.0f;
     public float  wheelRadius = 0.25f;

    public bool isTractor = false;
    public float FrontWheelRadius = 1.5f;
    public float BackWheelRadius = 1.5f;

     public float  torque = 100.0f;
     public float  brakeTorque = 2000.0f;
     public float  wheelWeight = 3.0f;
     public Vector3 shiftCentre = new Vector3(0f, 0f, 0f);
     public float  maxSteerAngle = 30.0f;
     public bool  brakeButton = false;


    public float  shiftDownRPM = 1500;
    public float  shiftUpRPM = 2500;
     public float  idleRPM = 500;
    
    // For better drifting behaviours
     public float  fwdStiffness = 0.1f;          // 0.1f for drifting
     public float  swyStiffness = 0.1f;          // 0.1f for drifting
    
     /// <summary>
     /// Index 0 holds the only negative ratio and serves as reverse; index 1 is first gear, where
     /// the car starts. The sign of the ratio sets the sign of the torque.
     /// </summary>
     public float[] gears = new float[] { -10f, 9f, 6f, 4.5f, 3f, 2.5f };
     public bool automatic = true;
     public float  killEngineSoundTimeout = 3f;



    /// <summary>
    /// Engine efficiency for each 250 rpm band, multiplied into torque. It peaks at 1.00 in bands 7
    /// and 8, which cover 1750 to 2249 rpm.
    /// </summary>
    private float[] efficiencyTable = new float[] {
                  0.60f, 
                  0.65f, 
                  0.70f, 
                  0.75f, 
                  0.80f, 
                  0.85f, 
                  0.90f,
                  1.00f,
                  1.00f, 
                  0.95f, 
                  0.80f, 
                  0.70f, 
                  0.60f,
                  0.50f,
                  0.45f,
                  0.40f,
                  0.36f,
                  0.33f,
                  0.30f,
                  0.20f,
                  0.10f,
                  0.05f
              };
    private float efficiencyTableStep = 250f; // x22 = 5500

    public int currentGear = 1;
    /// <summary>
    /// Used directly as the throttle input on each physics step; this class never writes it.
    /// </summary>
    public float speed = 0f;
    /// <summary>
    /// Smoothed target wheel rpm; driven wheels lose their torque once they spin faster than this.
    /// </summary>
    private float wantedRPM = 0f;
    private float motorRPM = 0f;
    /// <summary>
    /// Time after which a quiet engine sound may stop; it is pushed forward while rpm stays above
    /// 100.
    /// </summary>
    private float killEngine = 0f;
    private bool brake = false;
    /// <summary>
    /// Time.timeSinceLevelLoad before which no shift is allowed; both shift directions share it.
    /// </summary>
    private float shiftDelay = 0;

    public JWheelDrive wheelDrive;

    private AudioSource audioSource;

    private class WheelData
    {
        public Transform transform;
        public GameObject go;
        public WheelCollider col;
        public Vector3 startPos;
        public float rotation = 0;

        public float maxSteer;
        public bool motor;
    }

    private WheelData[] wheels;

    /// <summary>
    /// Creates a child GameObject with a WheelCollider at the wheel's world position. Its local
    /// position is recorded and later used to place the mesh when the wheel is off the ground.
    /// </summary>
    private WheelData SetWheelParams(Transform wheel, float maxSteer, bool motor)
    {
        // A missing wheel Transform stops Start with an exception before a collider is made for
        // that wheel.
        if (wheel == null)
            throw new System.Exception("wheel not connected to script!");

        WheelData wd = new WheelData();

        GameObject go = new GameObject("WheelCollider");
        go.transform.parent = transform;
        go.transform.position = wheel.position;

        WheelCollider col = (WheelCollider)go.AddComponent(typeof(WheelCollider));
        col.motorTorque = 0;

        wd.transform = wheel;
        wd.go = go;
        wd.col = col;
        wd.startPos = go.transform.localPosition;
        wd.maxSteer = maxSteer;
        wd.motor = motor;

        return wd;
    }

    public float CurrentSpeed
    {
        get
        {
            // Velocity in metres per second times 3.6 gives km/h; for example, 10 m/s reads as 36.
            return rigidbody.velocity.magnitude * 3.6f;
        }
    }
 
    public int CurrentGear
    {
        get
        {
            return currentGear;
        }
    }
 
    public float MotorRPM
    {
        get
        {
            return motorRPM;
        }
    }
 
    public bool MotorRunning
    {
        get
        {
            // Reports whether the engine sound is playing, not the engine state itself.
            return audioSource.isPlaying;
        }
    }

    public float TotalDistance
    {
        get
        {
            return totaldist;
        }
    }

    void Start()
    {

        // The order matters: indices 0 and 1 are the front wheels and steer, 2 and 3 are the back
        // wheels with zero steer. The tractor loop relies on i >= 2 meaning a back wheel.
        wheels = new WheelData[4];
        bool wdFront = wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All;
        bool wdBack = wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All;


        wheels[0] = SetWheelParams(wheelFR, maxSteerAngle, wdFront);
        wheels[1] = SetWheelParams(wheelFL, maxSteerAngle, wdFront);
        wheels[2] = SetWheelParams(wheelBR, 0f, wdBack);
        wheels[3] = SetWheelParams(wheelBL, 0f, wdBack);

        // The distance that a wheel covers per rpm in a second.
        rpmtodist = 2f * Mathf.PI * wheelRadius / 60f;



        // A tractor gets separate front and back radii, and its driven wheels reset rpmtodist to
        // their own radius. Other cars use one wheelRadius for all four wheels.
        if (isTractor)
        {
            // Tractor 
            for (int i=0; i<4; i++)
            {
                WheelData wheel = wheels[i];
                WheelCollider col = wheel.col;

                col.suspensionDistance = suspensionDistance;
                JointSpring spring = col.suspensionSpring;
                spring.spring = springs;
                spring.damper = dampers;
                col.suspensionSpring = spring;

                if (i >= 2)
                col.radius = BackWheelRadius;
                else
                col.radius = FrontWheelRadius;
                // A tractor's wheels are not wheelRadius, so its driven wheels count the distance.
                if (wheel.motor)
                rpmtodist = 2f * Mathf.PI * col.radius / 60f;

                col.mass = wheelWeight;

                // For better drifting behaviours
                WheelFrictionCurve curve = col.forwardFriction;
                curve.asymptoteValue = 5000.0f;
                curve.extremumSlip = 2.0f;
                curve.asymptoteSlip = 20.0f;
                curve.stiffness = fwdStiffness;
                col.forwardFriction = curve;
                curve = col.sidewaysFriction;
                curve.asymptoteValue = 7500.0f;
                curve.asymptoteSlip = 2.0f;
                curve.stiffness = swyStiffness;
                col.sidewaysFriction = curve;

            }
           

        }
        else
        {
            // Other Car Type
            foreach (WheelData wheel in wheels)
            {
                WheelCollider col = wheel.col;

                col.suspensionDistance = suspensionDistance;
                JointSpring spring = col.suspensionSpring;
                spring.spring = springs;
                spring.damper = dampers;
                col.suspensionSpring = spring;

                col.radius = wheelRadius;
                col.mass = wheelWeight;
                // For better drifting behaviours
                WheelFrictionCurve curve = col.forwardFriction;
               curve.asymptoteValue = 5000.0f;
               curve.extremumSlip = 2.0f;
               curve.asymptoteSlip = 20.0f;
               curve.stiffness = fwdStiffness;
               col.forwardFriction = curve;
               curve = col.sidewaysFriction;
               curve.asymptoteValue = 7500.0f;
               curve.asymptoteSlip = 2.0f;
               curve.extremumValue = 9000000f;
               curve.stiffness = swyStiffness;
               col.sidewaysFriction = curve;
            }
        }
  
        // Offsets the physics-computed centre of mass by shiftCentre in the body's local space.
        rigidbody.centerOfMass = rigidbody.centerOfMass + shiftCentre;
        
        // get engine sound audio source
        audioSource = (AudioSource)GetComponent(typeof(AudioSource));

        // Without an AudioSource the car still drives; the sound section is skipped by its null
        // check.
        if (audioSource == null)
            Debug.Log("No audio source, add one to the car with looping engine noise (but can be turned off");

    }



    void Update()
    {
        
    }
 

    public void ShiftUp()
    {
        // Upshifts lock shifting for 1 s and downshifts for only 0.1 s, so an upshift blocks quick
        // repeats while a downshift allows a fast follow-up shift.
        float time = Time.timeSinceLevelLoad;
        if (time < shiftDelay)
            return;

        // Stops at the last index, which is 5 with the default six ratios.
        if (currentGear < gears.Length - 1)
        {
            currentGear++;
            shiftDelay = time + 1f;
        }
    }


    public void ShiftDown()
    {

        float time = Time.timeSinceLevelLoad;
        if (time < shiftDelay)
            return;

        // Gear 0 is the floor, so repeated downshifts end in reverse.
        if (currentGear > 0)
        {
            currentGear--;
            shiftDelay = time + 0.1f;
        }
    }


    void FixedUpdate()
    {
        
        float timeStep = Time.fixedDeltaTime;

        // Analogue axis input controller

        float steer = 0f;

        float throttle = 0f;
        // Defaults to braking with no steer or throttle; this is what happens when checkForActive
        // is inactive.
        brake = true;


        

        // A null checkForActive means the car always takes input.
        if (checkForActive == null || checkForActive.active)
        {
            // The negated angle is scaled per wheel by maxSteer below. For example, GetAngle()
            // returning 0.5 gives the front wheels -15 degrees with maxSteer 30.
            steer = -direksiyon.GetAngle();

         
            throttle = speed;
            brake = brakeButton;
        }

            

        // Only the first matching branch runs each step. Backward input in gear 1 shifts to
        // reverse, and forward input in reverse shifts to gear 1. Otherwise, rpm above shiftUpRPM
        // with throttle shifts up, and rpm below shiftDownRPM above gear 1 shifts down.
        if (automatic && currentGear == 1 && throttle < 0)
        {
            ShiftDown();
        }
        else if (automatic && currentGear == 0 && throttle > 0)
        {
            ShiftUp();
        }
        else if (automatic && motorRPM > shiftUpRPM && throttle > 0)
        {
            ShiftUp();
        }
        else if (automatic && motorRPM < shiftDownRPM && currentGear > 1)
        {
            ShiftDown();
        }


        // In reverse, backward input becomes positive throttle. This keeps wantedRPM positive
        // while the negative ratio makes the torque negative.
        if (automatic && currentGear == 0)
            throttle = -throttle;

        // Backward input while still in gear 1, for example while shiftDelay blocks the shift,
        // brakes instead of driving and resets the target rpm.
        if (currentGear == 1 && throttle < 0)
        {
            brake = true;
            throttle = 0;
            wantedRPM = 0;
        }

        // Exponential smoothing toward 5500 × throttle: starting from 0 with throttle 1, it
        // reaches 550, then 1045, then about 1490.
        wantedRPM = (5500 * throttle) * 0.1f + wantedRPM * 0.9f;


        #region Physx car handling

        // calculate ground speed of each wheel as well as motor RPM
        float rpm = 0;
        int motorcount = 0;
        bool grounded = false;

        foreach (WheelData wheel in wheels)
        {
            WheelHit hit;
            WheelCollider col = wheel.col;

            if (wheel.motor)
            {
                // Only driven wheels feed the engine rpm; the sum is averaged after the loop.
                rpm += col.rpm;
                motorcount++;
            }


            // update wheel rotation
            wheel.rotation = Mathf.Repeat(wheel.rotation + timeStep * col.rpm * 360.0f / 60f, 360f);
            // The spin angle advances by rpm × 6 degrees per second, wrapped to 0–360; for
            // example, 600 rpm over a 0.02 s step adds 72 degrees. The steering angle is copied
            // from the collider.
            wheel.transform.localRotation = Quaternion.Euler(wheel.rotation, col.steerAngle, 0f);


            // update suspension
            Vector3 pos = wheel.transform.localPosition;

            // On contact, the mesh is shifted so its centre sits one radius above the hit point
            // along the car's up axis. In the air, it hangs suspensionDistance below its start
            // height.
            if (col.GetGroundHit(out hit))
            {
                // compress suspension
                pos.y -= Vector3.Dot(wheel.transform.position - hit.point, transform.up) - col.radius;
                grounded = grounded || wheel.motor;
            }
            else
            {
                // extend suspension
                pos.y = wheel.startPos.y - suspensionDistance;
            }
            wheel.transform.localPosition = pos;
        }

        // if we have motorcount>1 then calculate mean value of wheel drive
        if (motorcount > 1)
            rpm = rpm / motorcount;

        // update distance travelled, being driven, or skidding...
        totaldist += rpm * rpmtodist * timeStep;



        // update engine RPM (smoothed over time)
        motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(rpm * gears[currentGear]);

        // Caps rpm at 5500, the top of the efficiency table's range.
        if (motorRPM > 5500f) motorRPM = 5500f;


        // The band index is rpm / 250, clamped to 0..21. For example, 1800 rpm gives band 7
        // (1.00), so first gear with defaults yields 100 × 9 × 1.00 = 900 torque. The 5500 cap
        // gives 22, which is clamped to 21 (0.05).
        int index = (int)(motorRPM / efficiencyTableStep);
        if (index >= efficiencyTable.Length)
            index = efficiencyTable.Length - 1;
        if (index < 0)
            index = 0;

        // update motor torque to give best torque at current revs
        float newTorque = torque * gears[currentGear] * efficiencyTable[index];



        // update wheel controllers

        foreach (WheelData wheel in wheels)
        {
            WheelCollider col = wheel.col;

            if (wheel.motor)
            {
                // A wheel already spinning faster than the target rpm gets no torque, which limits
                // its speed to the throttle's target.
                if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM))
                {
                    col.motorTorque = 0;
                }
                else
                {
                    float curTorque = col.motorTorque;

                    // Forward mode moves 10% of the way toward newTorque each step. Geri mode
                    // keeps 70% of the current torque and subtracts 10% of newTorque, settling
                    // near -newTorque/3.
                    if(geri == false)
                    col.motorTorque = (curTorque * 0.9f) + (newTorque * 0.1f);
                    
                    if(geri == true)
                    col.motorTorque = (curTorque * 0.7f) - (newTorque * 0.1F);
                    
                }

            }

            // Brake and steer apply to every wheel, but the back wheels have maxSteer 0, so only
            // the front wheels steer.
            col.brakeTorque = brake ? brakeTorque : 0f;
            col.steerAngle = steer * wheel.maxSteer;
        }
        #endregion

        #region Sounds
        
        if (audioSource != null)
        {
            // Pitch rises by 2.5 between idleRPM and shiftUpRPM and is clamped to 1..10. With the
            // defaults, 500 rpm gives 1 and 2500 rpm gives 3.5.
            float soundPitch = Mathf.Clamp(1f + ((motorRPM - idleRPM) / (shiftUpRPM - idleRPM) * 2.5f), 1f, 10f);
            audioSource.pitch = soundPitch;

            // Above 100 rpm the sound plays and the stop deadline moves to now plus
            // killEngineSoundTimeout. Below 100 rpm, the sound stops only after that deadline
            // passes.
            if (motorRPM > 100)
            {
                if (!audioSource.isPlaying)
                    audioSource.Play();
                killEngine = Time.time + killEngineSoundTimeout;
            }
            else
            {
                if (audioSource.isPlaying && Time.time > killEngine)
                    audioSource.Stop();
            }
        }
        #endregion   
    }

    public void OnGUI()
    {
    }

}

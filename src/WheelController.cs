/*
 * Drives one wheel: init configures its WheelCollider from a per-car text data file, then lets
 * tuning values on the parent CarController override them. Update reacts to shared CarData flags:
 * while isFeiLun is set the wheel becomes a loose physics body, while isLiuSha is set its grip
 * drops, and on CarReset it returns to its start pose; otherwise it spins by the collider's rpm.
 * FixedUpdate raycasts down to place the wheel on the ground, records contact in
 * CarData.WheelState, and drives the chentu and qudong particles. The long raycast at the end of
 * FixedUpdate arms sound flags that a later grounded pass plays.
 */
using System;
using UnityEngine;

public class WheelController : MonoBehaviour {

    /// <summary>
    /// Member names must equal the lowercased wheel collider name, and each member's value is its
    /// index into CarData.WheelState: a collider named WheelRL matches wheelrl and writes index 4.
    /// </summary>
    private enum myWheelCollider {
        wheelfl,wheelfr,wheelml,wheelmr,wheelrl,wheelrr
    }
    
    /// <summary>
    /// Working copy of the collider's forward friction; WheelFrictionCurve is a struct, so a change
    /// takes effect only when setWheelFriction assigns it back.
    /// </summary>
    private WheelFrictionCurve mWheelFrictionCurve = new WheelFrictionCurve();
    /// <summary>
    /// Also a struct copy; it is filled in init and only takes effect when written back through
    /// suspensionSpring.
    /// </summary>
    private JointSpring mWheelSuspensionSpring = new JointSpring();

    public WheelCollider mWheelCollider;
    private MeshCollider myMeshCollider;
    private SphereCollider mySphereCollider;
    private Rigidbody myRigidbody;
    public ParticleSystem chentu;
    public ParticleSystem qudong;

    private Vector3 newPos;
    /// <summary>
    /// Grip stiffness re-applied whenever isLiuSha is off; it comes from data column 6 or from the
    /// CarController override.
    /// </summary>
    private float tempWheelFriction;

    /// <summary>
    /// Replaced by PlayData.startFriction in init and used as the resting brake torque;
    /// liushaFriction replaces it while isLiuSha holds, and FullBrakeTorque replaces it during
    /// CarReset.
    /// </summary>
    private float stopFriction = 5.0f;
    private float liushaFriction = 50.0f;
    private float FullBrakeTorque = 6000.0f;
    private float liushaWheelFriction = 0.05f;

    private float MaxVelocity;
    /// <summary>
    /// Stays true until the first scheduled setLunForce runs, so impulses last about 0.1 seconds;
    /// CarReset sets it back to true.
    /// </summary>
    private bool LunForce = true;
    /// <summary>
    /// Keeps the wheel-break sound to a single play.
    /// </summary>
    private bool wheelBreakSound = true;

    /// <summary>
    /// Both flags are armed by the long raycast at the end of FixedUpdate and cleared once handled
    /// on a grounded pass.
    /// </summary>
    private bool suspensionSound = false;
    private bool collisionSound = false;
    
    /// <summary>
    /// Pose captured in init and restored on CarReset.
    /// </summary>
    private Vector3 oldPosition;
    private Vector3 oldEulerAugles;
    private RaycastHit hit;

    private const string ARMY_TRUCK = "army_truck(clone)";
    private const string LUHUWEISHI = "luhuweishi(clone)";
    private const string HANMMER_H1 = "hanmmer_h1(clone)";
    private const string F150 = "f150(clone)";
    private const string PEUGEOT = "peugeot(clone)";
    private const string DKR2008 = "2008dkr(clone)";
    private const string MONTORSRALLY = "montorsrally(clone)";
    private const string HAMMERHX = "hammerhx(clone)";
    private const string WUMONIKE = "wumonike(clone)";
    private const string AMG = "amg(clone)";
    private const string HEXAWHEEL_F = "hexawheel_f(clone)";
    private const string HEXAWHEEL_R = "hexawheel_r(clone)";

    void Awake() {

    }

	// Use this for initialization
	void Start () {
        init();
	}
	
	// Update is called once per frame
	void Update () {
        // While the flag is set the wheel becomes a free body with a sphere collider and a 10 kg
        // rigidbody; the null checks add each only once.
        if (CarData.isFeiLun) {
            //防止车轮飞起来时悬浮在空中
            if (mySphereCollider == null) { 
                mySphereCollider = gameObject.AddComponent<SphereCollider>();            
            }
            if (myRigidbody == null) {
                myRigidbody = gameObject.AddComponent<Rigidbody>();
                myRigidbody.mass = 10;
                myRigidbody.drag = 0.5f;
                myRigidbody.angularDrag = 1;
            }
            if (LunForce) {
                if (wheelBreakSound) {
                    Audio.instance.playSound(Audio.STATE_AUDIO_NAME.WHEEL_BREAK);
                    wheelBreakSound = false;
                }
                // The push has a random direction and a size of up to mass times gravity times 80,
                // so with mass 10 and gravity 9.81 it reaches at most 7848 N per frame. Each frame
                // with LunForce still true queues another setLunForce call, and the first one to
                // fire ends the pushes.
                myRigidbody.AddForce(UnityEngine.Random.insideUnitSphere * myRigidbody.mass * Mathf.Abs(Physics.gravity.y) * 80);
                Invoke("setLunForce", 0.1f);
            }
        }
        // The brake torque set in these two branches is replaced later in the same Update, so only
        // the friction stiffness lasts: 0.05 under isLiuSha, tempWheelFriction otherwise.
        if (CarData.isLiuSha) {
            mWheelCollider.brakeTorque = liushaFriction;
            setWheelFriction(liushaWheelFriction);
        }
        if (!CarData.isLiuSha) {
            mWheelCollider.brakeTorque = stopFriction;
            setWheelFriction(tempWheelFriction);
        }
        // A reset holds the wheel with 6000 brake torque, clears isFeiLun for every reader of
        // CarData, removes the added physics components and puts the wheel back in the pose
        // recorded in init.
        if (CarData.CarReset) {
            mWheelCollider.brakeTorque = FullBrakeTorque;
            CarData.isFeiLun = false;
            LunForce = true;
            if (mySphereCollider != null) {
                Destroy(mySphereCollider);
            }
            if (myRigidbody != null) {
                Destroy(myRigidbody);
            }
            transform.position = oldPosition;
            transform.eulerAngles = oldEulerAugles;
        }
        else {
            mWheelCollider.brakeTorque = CarData.isLiuSha ? liushaFriction : stopFriction;
            setWheelRotate();
        }
	}

    void setLunForce() {
        LunForce = false;
    }

    void init() {
        // This must run before the data is read, because both load passes use stopFriction as the
        // brake torque.
        stopFriction = PlayData.startFriction;

        if (chentu != null) {
            chentu.startLifetime = 0.5f;
            chentu.startDelay = 0.2f;
            qudong.startLifetime = 0.5f;
            qudong.startDelay = 0.2f;
            qudong.startSize = 0.1f;
            qudong.startSpeed = 0.3f;
        }
        if (Application.loadedLevel == ApplicationLevel.JIDI_SENCE && chentu != null) {
            chentu.startColor = new Color(255, 255, 255, 255);
            qudong.startColor = new Color(255, 255, 255, 255);
        }
        // On low phone levels or in the play scene chentu is destroyed; Unity then treats the
        // reference as null, so the later null checks skip it while qudong keeps running.
        if (GlobalDefine.PhoneLevel <= 1 || Application.loadedLevel==ApplicationLevel.PLAY_SENCE) {
            if (chentu != null) {
                Destroy(chentu.gameObject);
            }
        }
        CarData.isLiuSha = false;
        oldPosition = transform.position;
        oldEulerAugles = transform.eulerAngles;
        mWheelFrictionCurve = mWheelCollider.forwardFriction;
        mWheelSuspensionSpring = mWheelCollider.suspensionSpring;
        
        // The file is split by Data_Middle_Symbol into sections and each section by
        // Data_Little_Symbol into columns. The damper is column 8 of section 0 and max velocity is
        // column 2 of the YinQingLevel section. The BianSuLevel section gives friction in column
        // 6, suspension distance in 7, spring in 9, target position in 10 and mass in 14. A
        // missing file or a non-numeric column throws here.
        TextAsset nativeContent = Resources.Load("CarData/" + PlayData.CarRealName[PlayData.CarNumber]) as TextAsset;
        string myData = nativeContent.text;
        string[] splitString = myData.Split(GlobalDefine.Data_Middle_Symbol);

        mWheelSuspensionSpring.damper = float.Parse(splitString[0].Split(GlobalDefine.Data_Little_Symbol)[8]);
        mWheelSuspensionSpring.spring = float.Parse(splitString[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[9]);
        mWheelSuspensionSpring.targetPosition = float.Parse(splitString[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[10]);
        // This is the same column 6 value that is stored in tempWheelFriction below, so Update
        // keeps applying it.
        setWheelFriction(float.Parse(splitString[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[6]));
        mWheelCollider.suspensionSpring = mWheelSuspensionSpring;
        mWheelCollider.mass = float.Parse(splitString[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[14]);
        tempWheelFriction = float.Parse(splitString[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[6]);
        mWheelCollider.suspensionDistance = float.Parse(splitString[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[7]);
        mWheelCollider.brakeTorque = stopFriction;

        // MaxVelocity divides the particle emission rates in FixedUpdate.
        MaxVelocity = float.Parse(splitString[PlayData.myCarData[PlayData.CarNumber].YinQingLevel].Split(GlobalDefine.Data_Little_Symbol)[2]);
        // Only when both car names match the hexawheel constants (case ignored) is a second file,
        // named with a trailing 2, read the same way; it replaces every value from the first file
        // except MaxVelocity.
        if (CarData.CarName2 != null && CarData.CarName.ToLower().Equals(HEXAWHEEL_F) && CarData.CarName2.ToLower().Equals(HEXAWHEEL_R)) {
            TextAsset nativeContent2 = Resources.Load("CarData/" + PlayData.CarRealName[PlayData.CarNumber]+"2") as TextAsset;
            string myData2 = nativeContent2.text;
            string[] splitString2 = myData2.Split(GlobalDefine.Data_Middle_Symbol);

            mWheelSuspensionSpring.damper = float.Parse(splitString2[0].Split(GlobalDefine.Data_Little_Symbol)[8]);
            mWheelSuspensionSpring.spring = float.Parse(splitString2[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[9]);
            mWheelSuspensionSpring.targetPosition = float.Parse(splitString2[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[10]);
            setWheelFriction(float.Parse(splitString2[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[6]));
            mWheelCollider.suspensionSpring = mWheelSuspensionSpring;
            mWheelCollider.mass = float.Parse(splitString2[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[14]);
            tempWheelFriction = float.Parse(splitString2[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[6]);
            mWheelCollider.suspensionDistance = float.Parse(splitString2[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol)[7]);
            mWheelCollider.brakeTorque = stopFriction;
        }
        // The tuning screen's values, kept by the car body's CarController; a field left at 0 keeps
        // the file's value, and the friction is the one Update re-applies.
        CarController car = transform.parent.GetComponent<CarController>();
        if (car != null) {
            if (car.wheelFriction != 0) tempWheelFriction = car.wheelFriction;
            setWheelFriction(tempWheelFriction);
            if (car.suspensionDamper != 0) mWheelSuspensionSpring.damper = car.suspensionDamper;
            if (car.suspensionSpring != 0) mWheelSuspensionSpring.spring = car.suspensionSpring;
            if (car.suspensionTargetPosition != 0) mWheelSuspensionSpring.targetPosition = car.suspensionTargetPosition;
            mWheelCollider.suspensionSpring = mWheelSuspensionSpring;
            if (car.suspensionDistance != 0) mWheelCollider.suspensionDistance = car.suspensionDistance;
            if (car.wheelMass != 0) mWheelCollider.mass = car.wheelMass;
        }
    }

    /// <summary>
    /// Only the forward stiffness changes, and the whole struct is reassigned so the collider picks
    /// it up.
    /// </summary>
    void setWheelFriction(float currentFriction) {
        mWheelFrictionCurve.stiffness = currentFriction;
        mWheelCollider.forwardFriction = mWheelFrictionCurve;
    }

    void setWheelRotate() {
        // rpm / 60 gives revolutions per second, times 360 gives degrees per second, and times the
        // frame time gives this frame's turn: at 120 rpm and 0.02 s the wheel turns 14.4 degrees.
        transform.Rotate(mWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0.0f, 0.0f);
    }
    void FixedUpdate() {
        // The ray reaches radius plus full suspension travel below the collider's center, so a hit
        // means the wheel can touch that surface.
        if (Physics.Raycast(mWheelCollider.transform.position, -mWheelCollider.transform.up, out hit, mWheelCollider.radius + mWheelCollider.suspensionDistance)){ 
            //判断轮子是否压到了驻车平台，让轮子一直保持在悬挂顶端高度
            if (hit.collider.isTrigger) {
                newPos = transform.position;
            }
            else {
                // The wheel center sits one radius above the contact point, along the collider's
                // up.
                newPos = hit.point + mWheelCollider.transform.up * mWheelCollider.radius;
                // A sound armed by an earlier pass plays on this landing unless that clip is
                // already playing, and the flag clears either way.
                if (suspensionSound) {
                    if (!Audio.instance.CAR_SUSPENSION.audio.isPlaying) {
                        Audio.instance.playSound(Audio.STATE_AUDIO_NAME.CAR_SUSPENSION);
                    }
                    suspensionSound = false;
                }
                if (collisionSound) {
                    if (!Audio.instance.WHEEL_COLLISION.audio.isPlaying) {
                        Audio.instance.playSound(Audio.STATE_AUDIO_NAME.WHEEL_COLLISION);
                    }
                    collisionSound = false;
                }
                if (chentu != null && CarData.isStart && !CarData.isFeiLun) {
                    // Emission runs only while started and not isFeiLun, and it rises from 25 at
                    // rest: at half of MaxVelocity chentu gets 25*0.5+25 = 37.5 and qudong gets
                    // 60*0.5+25 = 55.
                    chentu.emissionRate = 25 * CarData.CarSpeed / MaxVelocity + 25;
                    chentu.Play();
                }
                else if (chentu != null) {
                    chentu.Stop();
                }
                if (qudong != null && CarData.isStart && !CarData.isFeiLun) {
                    qudong.emissionRate = 60 * CarData.CarSpeed / MaxVelocity + 25;
                    qudong.Play();
                }
                else if (qudong != null) {
                    qudong.Stop();
                }
            }
            // Marks this wheel as grounded (1); a collider whose name matches no member of
            // myWheelCollider writes nothing.
            foreach (int i in Enum.GetValues(typeof(myWheelCollider))) {
                if (((myWheelCollider)i).ToString().Equals(mWheelCollider.name.ToLower())) {
                    CarData.WheelState[i] = 1;
                }
            }
        }
        else {
            // With no ground within reach the wheel hangs at full suspension extension, is marked
            // 0, and both particle systems stop.
            newPos = mWheelCollider.transform.position - mWheelCollider.transform.up * mWheelCollider.suspensionDistance;
            foreach (int i in Enum.GetValues(typeof(myWheelCollider))) {
                if (((myWheelCollider)i).ToString().Equals(mWheelCollider.name.ToLower())) {
                    CarData.WheelState[i] = 0;
                }
            }
            if (chentu != null) {
                chentu.Stop();
            }
            if (qudong != null) {
                qudong.Stop();
            }
        }
        // This ray has no length limit and measures height above ground: at least 2 radii arms the
        // collision sound, and at least 3 also arms the suspension sound. With radius 0.5, a
        // height of 1.2 arms only the collision sound, while 1.6 arms both.
        if (Physics.Raycast(mWheelCollider.transform.position, -mWheelCollider.transform.up, out hit)) {
            if (mWheelCollider.transform.position.y - hit.point.y >= mWheelCollider.radius * 3) {
                if (!Audio.instance.CAR_SUSPENSION.audio.isPlaying) {
                    suspensionSound = true;
                }
            }
            if (mWheelCollider.transform.position.y - hit.point.y >= mWheelCollider.radius * 2) {
                if (!Audio.instance.WHEEL_COLLISION.audio.isPlaying) {
                    collisionSound = true;
                }
            }
        }
        // While isFeiLun is set the added rigidbody moves the wheel, so the computed position is
        // not applied.
        if (!CarData.isFeiLun) {
            transform.position = newPos;
        }
    }
}

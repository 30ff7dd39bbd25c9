using UnityEngine;

/// <summary>
/// Sits on the car body. Takes its numbers from the car data file (or the tuning screen), drives
/// the wheel colliders and body from the CarData flags, and reports name, speed and explosion.
/// </summary>
public class CarController : MonoBehaviour {

    private const string HEXAWHEEL_R = "hexawheel_r(clone)";
    private const float NitroRate = 1.5f;       //top speed factor while nitro lasts
    private const float TanBanSpeed = 8;        //launch speed of a trampoline, m/s
    private const float SuperTanBanRate = 1.5f;
    private const float MiniTanBanRate = 0.6f;
    private const float QiZhongJiAcc = 15;      //crane pull, m/s², more than gravity

    public float mMaxVelocity;
    public float CarSpeed;
    // The tuning screen's wheel values for this car (0: the file's value).
    public float wheelFriction, suspensionDistance, suspensionDamper, suspensionSpring, suspensionTargetPosition, wheelMass;

    private float frontTorque;
    private float backTorque;
    private float dirTorque;
    private WheelCollider[] wheels;
    private bool isBoom = false;

    void Awake() {
        // Set at Instantiate, before any trigger or camera looks the car up by name.
        CarData.CarName = name.ToLower();
        CarData.CarName2 = PlayData.CarName[PlayData.CarNumber].Equals(Control.HEXAWHEEL) ? HEXAWHEEL_R : null;
        wheels = GetComponentsInChildren<WheelCollider>();

        // Engine level row: [2] max velocity. Gears level row: [3] forward torque, [4] reverse
        // torque. Tyres level row: [5] pitch torque. Gearbox level row: [1] mass, [11..13] centre of mass.
        string[] rows = (Resources.Load("CarData/" + PlayData.CarRealName[PlayData.CarNumber]) as TextAsset).text.Split(GlobalDefine.Data_Middle_Symbol);
        string[] yinQing = rows[PlayData.myCarData[PlayData.CarNumber].YinQingLevel].Split(GlobalDefine.Data_Little_Symbol);
        string[] chiLun = rows[PlayData.myCarData[PlayData.CarNumber].ChiLunLevel].Split(GlobalDefine.Data_Little_Symbol);
        string[] lunTai = rows[PlayData.myCarData[PlayData.CarNumber].LunTaiLevel].Split(GlobalDefine.Data_Little_Symbol);
        string[] bianSu = rows[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol);
        mMaxVelocity = float.Parse(yinQing[2]);
        frontTorque = float.Parse(chiLun[3]);
        backTorque = float.Parse(chiLun[4]);
        dirTorque = float.Parse(lunTai[5]);
        rigidbody.mass = float.Parse(bianSu[1]);
        rigidbody.centerOfMass = new Vector3(float.Parse(bianSu[11]), float.Parse(bianSu[12]), float.Parse(bianSu[13]));

        // Control is absent in the menu's showroom. HEXAWHEEL has no tuning values.
        if (CarData.isTiaoZhengEnd && Control.instance != null) {
            switch (Control.instance.CarLoad) {
                case Control.LUHUWEISHI:
                    setTiaoZheng(CarData.LUHUWEISHI_MASS, CarData.LUHUWEISHI_MAX_VELOCITY, CarData.LUHUWEISHI_FRONT_TORQUE, CarData.LUHUWEISHI_BACK_TORQUE, CarData.LUHUWEISHI_DIR_TORQUE, CarData.LUHUWEISHI_CENTER_OF_MASS, CarData.LUHUWEISHI_WHEEL_FRICTION, CarData.LUHUWEISHI_SUSPENSION_DISTANCE, CarData.LUHUWEISHI_SUSPENSION_DAMPER, CarData.LUHUWEISHI_SUSPENSION_SPRING, CarData.LUHUWEISHI_SUSPENSION_TARGET_POSITION, CarData.LUHUWEISHI_WHEEL_MASS);
                    break;
                case Control.ARMY_TRUCK:
                    setTiaoZheng(CarData.ARMY_TRUCK_MASS, CarData.ARMY_TRUCK_MAX_VELOCITY, CarData.ARMY_TRUCK_FRONT_TORQUE, CarData.ARMY_TRUCK_BACK_TORQUE, CarData.ARMY_TRUCK_DIR_TORQUE, CarData.ARMY_TRUCK_CENTER_OF_MASS, CarData.ARMY_TRUCK_WHEEL_FRICTION, CarData.ARMY_TRUCK_SUSPENSION_DISTANCE, CarData.ARMY_TRUCK_SUSPENSION_DAMPER, CarData.ARMY_TRUCK_SUSPENSION_SPRING, CarData.ARMY_TRUCK_SUSPENSION_TARGET_POSITION, CarData.ARMY_TRUCK_WHEEL_MASS);
                    break;
                case Control.HANMMER_H1:
                    setTiaoZheng(CarData.HANMMER_H1_MASS, CarData.HANMMER_H1_MAX_VELOCITY, CarData.HANMMER_H1_FRONT_TORQUE, CarData.HANMMER_H1_BACK_TORQUE, CarData.HANMMER_H1_DIR_TORQUE, CarData.HANMMER_H1_CENTER_OF_MASS, CarData.HANMMER_H1_WHEEL_FRICTION, CarData.HANMMER_H1_SUSPENSION_DISTANCE, CarData.HANMMER_H1_SUSPENSION_DAMPER, CarData.HANMMER_H1_SUSPENSION_SPRING, CarData.HANMMER_H1_SUSPENSION_TARGET_POSITION, CarData.HANMMER_H1_WHEEL_MASS);
                    break;
                case Control.F150:
                    setTiaoZheng(CarData.F150_MASS, CarData.F150_MAX_VELOCITY, CarData.F150_FRONT_TORQUE, CarData.F150_BACK_TORQUE, CarData.F150_DIR_TORQUE, CarData.F150_CENTER_OF_MASS, CarData.F150_WHEEL_FRICTION, CarData.F150_SUSPENSION_DISTANCE, CarData.F150_SUSPENSION_DAMPER, CarData.F150_SUSPENSION_SPRING, CarData.F150_SUSPENSION_TARGET_POSITION, CarData.F150_WHEEL_MASS);
                    break;
                case Control.DKR2008:
                    setTiaoZheng(CarData.DKR2008_MASS, CarData.DKR2008_MAX_VELOCITY, CarData.DKR2008_FRONT_TORQUE, CarData.DKR2008_BACK_TORQUE, CarData.DKR2008_DIR_TORQUE, CarData.DKR2008_CENTER_OF_MASS, CarData.DKR2008_WHEEL_FRICTION, CarData.DKR2008_SUSPENSION_DISTANCE, CarData.DKR2008_SUSPENSION_DAMPER, CarData.DKR2008_SUSPENSION_SPRING, CarData.DKR2008_SUSPENSION_TARGET_POSITION, CarData.DKR2008_WHEEL_MASS);
                    break;
                case Control.MONTORSRALLY:
                    setTiaoZheng(CarData.MONTORSRALLY_MASS, CarData.MONTORSRALLY_MAX_VELOCITY, CarData.MONTORSRALLY_FRONT_TORQUE, CarData.MONTORSRALLY_BACK_TORQUE, CarData.MONTORSRALLY_DIR_TORQUE, CarData.MONTORSRALLY_CENTER_OF_MASS, CarData.MONTORSRALLY_WHEEL_FRICTION, CarData.MONTORSRALLY_SUSPENSION_DISTANCE, CarData.MONTORSRALLY_SUSPENSION_DAMPER, CarData.MONTORSRALLY_SUSPENSION_SPRING, CarData.MONTORSRALLY_SUSPENSION_TARGET_POSITION, CarData.MONTORSRALLY_WHEEL_MASS);
                    break;
                case Control.HAMMERHX:
                    setTiaoZheng(CarData.HAMMERHX_MASS, CarData.HAMMERHX_MAX_VELOCITY, CarData.HAMMERHX_FRONT_TORQUE, CarData.HAMMERHX_BACK_TORQUE, CarData.HAMMERHX_DIR_TORQUE, CarData.HAMMERHX_CENTER_OF_MASS, CarData.HAMMERHX_WHEEL_FRICTION, CarData.HAMMERHX_SUSPENSION_DISTANCE, CarData.HAMMERHX_SUSPENSION_DAMPER, CarData.HAMMERHX_SUSPENSION_SPRING, CarData.HAMMERHX_SUSPENSION_TARGET_POSITION, CarData.HAMMERHX_WHEEL_MASS);
                    break;
                case Control.PEUGEOT:
                    setTiaoZheng(CarData.PEUGEOT_MASS, CarData.PEUGEOT_MAX_VELOCITY, CarData.PEUGEOT_FRONT_TORQUE, CarData.PEUGEOT_BACK_TORQUE, CarData.PEUGEOT_DIR_TORQUE, CarData.PEUGEOT_CENTER_OF_MASS, CarData.PEUGEOT_WHEEL_FRICTION, CarData.PEUGEOT_SUSPENSION_DISTANCE, CarData.PEUGEOT_SUSPENSION_DAMPER, CarData.PEUGEOT_SUSPENSION_SPRING, CarData.PEUGEOT_SUSPENSION_TARGET_POSITION, CarData.PEUGEOT_WHEEL_MASS);
                    break;
                case Control.WUMONIKE:
                    setTiaoZheng(CarData.WUMONIKE_MASS, CarData.WUMONIKE_MAX_VELOCITY, CarData.WUMONIKE_FRONT_TORQUE, CarData.WUMONIKE_BACK_TORQUE, CarData.WUMONIKE_DIR_TORQUE, CarData.WUMONIKE_CENTER_OF_MASS, CarData.WUMONIKE_WHEEL_FRICTION, CarData.WUMONIKE_SUSPENSION_DISTANCE, CarData.WUMONIKE_SUSPENSION_DAMPER, CarData.WUMONIKE_SUSPENSION_SPRING, CarData.WUMONIKE_SUSPENSION_TARGET_POSITION, CarData.WUMONIKE_WHEEL_MASS);
                    break;
                case Control.AMG:
                    setTiaoZheng(CarData.AMG_MASS, CarData.AMG_MAX_VELOCITY, CarData.AMG_FRONT_TORQUE, CarData.AMG_BACK_TORQUE, CarData.AMG_DIR_TORQUE, CarData.AMG_CENTER_OF_MASS, CarData.AMG_WHEEL_FRICTION, CarData.AMG_SUSPENSION_DISTANCE, CarData.AMG_SUSPENSION_DAMPER, CarData.AMG_SUSPENSION_SPRING, CarData.AMG_SUSPENSION_TARGET_POSITION, CarData.AMG_WHEEL_MASS);
                    break;
            }
        }

        // The level objects that act on the car get it here; stale ones from an unloaded level
        // compare equal to null.
        if (FinalDoor.instance != null) {
            FinalDoor.instance.myCar = gameObject;
        }
        if (QiZhongJiControl.instance != null) {
            QiZhongJiControl.instance.Car = transform;
        }
        if (pengzhuangqi.instance != null) {
            pengzhuangqi.instance.Car = transform;
        }
    }

    /// <summary>
    /// The tuning screen writes only the fields typed in; a field left at 0 keeps the file's value.
    /// The wheel values are kept for this car's WheelControllers.
    /// </summary>
    void setTiaoZheng(float mass, float maxVelocity, float front, float back, float dir, Vector3 centerOfMass,
            float friction, float distance, float damper, float spring, float targetPosition, float wheelMass) {
        wheelFriction = friction;
        suspensionDistance = distance;
        suspensionDamper = damper;
        suspensionSpring = spring;
        suspensionTargetPosition = targetPosition;
        this.wheelMass = wheelMass;
        if (mass != 0) rigidbody.mass = mass;
        if (maxVelocity != 0) mMaxVelocity = maxVelocity;
        if (front != 0) frontTorque = front;
        if (back != 0) backTorque = back;
        if (dir != 0) dirTorque = dir;
        if (centerOfMass != Vector3.zero) rigidbody.centerOfMass = centerOfMass;
    }

    void Update() {
        CarSpeed = rigidbody.velocity.magnitude;
        CarData.CarSpeed = CarSpeed;
        Audio.instance.isOnFloor = System.Array.IndexOf(CarData.WheelState, 1) >= 0;
        // A bomb, the roof plate or the quicksand set isBaoZha; Control turns isDied into the lose
        // screen. A reset spawns a new car, so each car blows up once.
        if (CarData.isBaoZha && !isBoom) {
            isBoom = true;
            CarData.isDied = true;
            if (FXManager.instance != null) {
                FXManager.instance.play(FXManager.ParticleType.Explode, transform.position);
            }
        }
    }

    void FixedUpdate() {
        if (CarData.notMove || CarData.isPause || CarData.CarReset || CarData.FinishedGame) {
            setMotorTorque(0);
            return;
        }
        // Without wheels nothing drives, the body still flies.
        if (CarData.isFeiLun) {
            setMotorTorque(0);
        }
        else if (CarData.isAcc) {
            setMotorTorque(frontTorque);
        }
        else if (CarData.isBack) {
            // Reverse torque also brakes a car still rolling forward.
            setMotorTorque(-backTorque);
        }
        else {
            setMotorTorque(0);
        }
        // Turning about the right axis by a positive angle lowers the nose.
        if (CarData.isPitchUp) {
            rigidbody.AddTorque(-transform.right * dirTorque);
        }
        if (CarData.isPitchDown) {
            rigidbody.AddTorque(transform.right * dirTorque);
        }
        // isFirstTanBan is set on the board's first contact only, so one landing gives one launch.
        if (CarData.isTanTiaoBan && CarData.isFirstTanBan) {
            float speed = TanBanSpeed;
            if (CarData.isSuperTanBan) {
                speed *= SuperTanBanRate;
            }
            else if (CarData.isMiniTanBan) {
                speed *= MiniTanBanRate;
            }
            rigidbody.AddForce(CarData.TanBanDir.normalized * rigidbody.mass * speed, ForceMode.Impulse);
            CarData.isFirstTanBan = false;
        }
        // Hooked by the crane: pulled towards it.
        if (CarData.isQiZhongJi && CarData.isQiZhongJiMove) {
            rigidbody.AddForce(CarData.QiZhongDir * rigidbody.mass * QiZhongJiAcc);
        }
        // Each nitro pickup counts down on its own; the boost lasts while any is left.
        if (CarData.NitroCount == 0) {
            CarData.isNitro = false;
        }
        float maxVelocity = CarData.isNitro ? mMaxVelocity * NitroRate : mMaxVelocity;
        if (rigidbody.velocity.magnitude > maxVelocity) {
            rigidbody.velocity = rigidbody.velocity.normalized * maxVelocity;
        }
    }

    void setMotorTorque(float torque) {
        foreach (WheelCollider wheel in wheels) {
            wheel.motorTorque = torque;
        }
    }
}

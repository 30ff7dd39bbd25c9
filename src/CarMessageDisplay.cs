/*
 * Shows the selected car's four stat bars, their numbers, a drive-type icon and its name on a GUI
 * panel, with values read from a text resource. Start runs init, which finds the child GUI
 * elements by lowercase name, loads the resource text and fills the panel once. After that, other
 * code sets isUpdateMessage and Update refreshes the panel on the next frame. The Forward methods
 * size the "back" bars from the front bars' x, y and height, so they rely on the front bars having
 * been laid out first. Every method reads the selected car and its part levels from PlayData.
 */
using UnityEngine;
using System;

public class CarMessageDisplay : MonoBehaviour
{
    /// <summary>
    /// Full bar width before screen scaling, reached at a stat of 100. With screenScale.x 1.5 a
    /// stat of 100 gives 184 * 1.5 = 276 px, and a stat of 50 gives 138 px.
    /// </summary>
    private const float MaxLong = 184f;
    /// <summary>
    /// Child object names are lowercased before comparison, so in the scene they must match these
    /// strings in any letter case.
    /// </summary>
    private const string ACCELERATION = "shuzhitiaoacceleration", MANEBILITY = "shuzhitiaomanebility", SPEED = "shuzhitiaospeed", STABILITY = "shuzhitiaostability";
    private const string ACCNUMBER = "accelerationnumber", MANNUMBER = "manebilitynumber", SPEEDNUMBER = "speednumber", STANUMBER = "stabilitynumber", CARNAME = "carnameword";
    private const string ACC_BACK = "accelerationback", MAN_BACK = "manebilityback", SPEED_BACK = "speedback", STAB_BACK = "stabilityback";
    /// <summary>
    /// Name of the child that shows the drive-type icon held in CarClass.
    /// </summary>
    private const string RWD = "rwd";
    /// <summary>
    /// Assigned in init, so it stays null until Start has run. If several instances start, the last
    /// one to start is kept.
    /// </summary>
    public static CarMessageDisplay instance;

	private GUIText AccNumber, ManNumber, SpeedNumber, StaNumber;
	private GUITexture Acceleration, Manebility, Speed, Stability, AccelerationBack, ManebilityBack, SpeedBack, StabilityBack;
	private GUITexture CarClass;
	private GUIText CarName;
	
    private TextAsset carSpecs;
    private string des;
    /// <summary>
    /// One-shot request flag: any number of sets within one frame produce a single refresh, and
    /// Update then clears it.
    /// </summary>
    public bool isUpdateMessage;

	
	/// <summary>
	/// All GUI fields are null until this runs, so calling UpdateCarMessage or a Forward method
	/// earlier throws.
	/// </summary>
	void Start () {
        init();
	}
	
	
	void Update () {
		if(isUpdateMessage)
        {
            UpdateCarMessage();
            isUpdateMessage = false;
        }
	}

    void init()
    {
        instance = this;
        // GetComponentsInChildren includes this object itself. Each name test is separate, so if
        // two children share a name the later one found wins. A name that matches nothing leaves
        // its field null, and the first use of that field throws.
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.name.ToLower().Equals(ACCELERATION))
            {
                Acceleration = child.GetComponent<GUITexture>();
            }
            if (child.name.ToLower().Equals(MANEBILITY))
            {
                Manebility = child.GetComponent<GUITexture>();
            }
            if (child.name.ToLower().Equals(SPEED))
            {
                Speed = child.GetComponent<GUITexture>();
            }
            if (child.name.ToLower().Equals(STABILITY))
            {
                Stability = child.GetComponent<GUITexture>();
            }

            if (child.name.ToLower().Equals(ACCNUMBER))
            {
                AccNumber = child.GetComponent<GUIText>();
            }
            if (child.name.ToLower().Equals(MANNUMBER))
            {
                ManNumber = child.GetComponent<GUIText>();
            }
            if (child.name.ToLower().Equals(SPEEDNUMBER))
            {
                SpeedNumber = child.GetComponent<GUIText>();
            }
            if (child.name.ToLower().Equals(STANUMBER))
            {
                StaNumber = child.GetComponent<GUIText>();
            }

            if (child.name.ToLower().Equals(CARNAME))
            {
                CarName = child.GetComponent<GUIText>();
            }

            if (child.name.ToLower().Equals(RWD))
            {
                CarClass = child.GetComponent<GUITexture>();
            }

            if (child.name.ToLower().Equals(ACC_BACK))
            {
                AccelerationBack = child.GetComponent<GUITexture>();
            }
            if (child.name.ToLower().Equals(MAN_BACK))
            {
                ManebilityBack = child.GetComponent<GUITexture>();
            }
            if (child.name.ToLower().Equals(SPEED_BACK))
            {
                SpeedBack = child.GetComponent<GUITexture>();
            }
            if (child.name.ToLower().Equals(STAB_BACK))
            {
                StabilityBack = child.GetComponent<GUITexture>();
            }
        }


        // The file is loaded once and kept as text; every update and preview splits it again from
        // scratch. If the resource is missing, carSpecs is null and the next line throws.
        carSpecs = Resources.Load("CarData/carsasm") as TextAsset;
        des = carSpecs.text;
        // First fill of the panel, so it is correct before any update is requested.
        UpdateCarMessage();
    }

    /// <summary>
    /// The text is split three ways: into per-car records indexed by CarNumber, each record into
    /// per-level entries, and each entry into fields. Field 0 is speed, 1 acceleration, 2 stability
    /// and 3 manebility. Each stat is read from the entry of a different part level: YinQingLevel,
    /// ChiLunLevel, BianSuLevel and LunTaiLevel respectively.
    /// </summary>
    public void UpdateCarMessage()
    {
        string[] splitCarDes = des.Split(GlobalDefine.Data_Large_Symbol);
        string[] splitCarInfo = splitCarDes[PlayData.CarNumber].Split(GlobalDefine.Data_Middle_Symbol);

        // The level is used directly as the entry index, so level 0 reads the first entry. Because
        // the Forward methods read level + 1 up to MaxLevel, each record needs at least MaxLevel +
        // 1 entries.
        string[] splitYinqing = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].YinQingLevel].Split(GlobalDefine.Data_Little_Symbol);
        // The label shows the raw field text, and the bar width below is parsed from that same
        // field, so the two always agree.
        SpeedNumber.text = splitYinqing[0];
        // Only the width changes; x, y and height are kept. Example: field "80" at scale 1 gives
        // 184 * 80 / 100 = 147.2 px. Values above 100 draw past MaxLong, and a field that is not
        // an integer makes int.Parse throw.
        Speed.pixelInset = new Rect(Speed.pixelInset.x, Speed.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitYinqing[0]) / 100f, Speed.pixelInset.height);
        string[] splitChilun = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].ChiLunLevel].Split(GlobalDefine.Data_Little_Symbol);
        AccNumber.text = splitChilun[1];
        Acceleration.pixelInset = new Rect(Acceleration.pixelInset.x, Acceleration.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitChilun[1]) / 100f, Acceleration.pixelInset.height);
        string[] splitBiansu = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol);
        StaNumber.text = splitBiansu[2];
        Stability.pixelInset = new Rect(Stability.pixelInset.x, Stability.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitBiansu[2]) / 100f, Stability.pixelInset.height);
        string[] splitLuntai = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].LunTaiLevel].Split(GlobalDefine.Data_Little_Symbol);
        ManNumber.text = splitLuntai[3];
        Manebility.pixelInset = new Rect(Manebility.pixelInset.x, Manebility.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitLuntai[3]) / 100f, Manebility.pixelInset.height);

        
        // The icon is chosen by car index: one car gets RWD, two get FWD and every other car gets
        // AWD. The texture is loaded again on each call, and a missing resource leaves the icon's
        // texture null.
        if (PlayData.CarNumber == (int)Common.E_CARNAME.Mc_Laren_F1 )
        {
            
            CarClass.texture = Resources.Load("Texture/RWD") as Texture;
        }
        else if (PlayData.CarNumber == (int)Common.E_CARNAME.AUDI_A4L || PlayData.CarNumber == (int)Common.E_CARNAME.Zhiyun_2)
        {
            
            CarClass.texture = Resources.Load("Texture/FWD") as Texture;
        }
        else
        {
            CarClass.texture = Resources.Load("Texture/AWD") as Texture;
        }



        // The display name list is indexed by the same CarNumber as the data records.
        CarName.text = PlayData.CarDisplayName[PlayData.CarNumber];
    }

    /// <summary>
    /// Preview for a YinQing upgrade. Only SpeedBack may show a different value. The other three
    /// back bars are reset to their current levels, which clears any preview left by an earlier
    /// Forward call.
    /// </summary>
    public void ForwardYinQing()
    {
        string[] splitCarDes = des.Split(GlobalDefine.Data_Large_Symbol);
        string[] splitCarInfo = splitCarDes[PlayData.CarNumber].Split(GlobalDefine.Data_Middle_Symbol);

        
        // The preview bar for the part being upgraded shows the next level while the part is below
        // MaxLevel, and the current value at max level, as the other three back bars below.
        if (PlayData.myCarData[PlayData.CarNumber].YinQingLevel <PlayData.myCarData[PlayData.CarNumber].MaxLevel)
        {
            string[] splitYinqing = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].YinQingLevel + 1].Split(GlobalDefine.Data_Little_Symbol);
            // Example: YinQingLevel 2 with MaxLevel 5 reads entry 3 and sizes SpeedBack from its
            // field 0, placed at the front bar's x, y and height.
            SpeedBack.pixelInset = new Rect(Speed.pixelInset.x, Speed.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitYinqing[0]) / 100f, Speed.pixelInset.height);
        }
        else
            SpeedBack.pixelInset = Speed.pixelInset;
        // These three back bars use the current levels and the same formula as the front bars, so
        // they overlap their front bars exactly.
        string[] splitChilun = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].ChiLunLevel].Split(GlobalDefine.Data_Little_Symbol);
        AccelerationBack.pixelInset = new Rect(Acceleration.pixelInset.x, Acceleration.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitChilun[1]) / 100f, Acceleration.pixelInset.height);
        string[] splitBiansu = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol);
        StabilityBack.pixelInset = new Rect(Stability.pixelInset.x, Stability.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitBiansu[2]) / 100f, Stability.pixelInset.height);
        string[] splitLuntai = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].LunTaiLevel].Split(GlobalDefine.Data_Little_Symbol);
        ManebilityBack.pixelInset = new Rect(Manebility.pixelInset.x, Manebility.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitLuntai[3]) / 100f, Manebility.pixelInset.height);
    }
    /// <summary>
    /// Same pattern as ForwardYinQing, with AccelerationBack previewing field 1 of the next ChiLun
    /// level entry.
    /// </summary>
    public void ForwardChiLun()
    {
        string[] splitCarDes = des.Split(GlobalDefine.Data_Large_Symbol);
        string[] splitCarInfo = splitCarDes[PlayData.CarNumber].Split(GlobalDefine.Data_Middle_Symbol);

        if (PlayData.myCarData[PlayData.CarNumber].ChiLunLevel < PlayData.myCarData[PlayData.CarNumber].MaxLevel)
        {
            string[] splitChilun = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].ChiLunLevel + 1].Split(GlobalDefine.Data_Little_Symbol);
            AccelerationBack.pixelInset = new Rect(Acceleration.pixelInset.x, Acceleration.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitChilun[1]) / 100f, Acceleration.pixelInset.height);
        }
        else
            AccelerationBack.pixelInset = Acceleration.pixelInset;
        string[] splitYinqing = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].YinQingLevel].Split(GlobalDefine.Data_Little_Symbol);
        SpeedBack.pixelInset = new Rect(Speed.pixelInset.x, Speed.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitYinqing[0]) / 100f, Speed.pixelInset.height);
        string[] splitBiansu = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol);
        StabilityBack.pixelInset = new Rect(Stability.pixelInset.x, Stability.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitBiansu[2]) / 100f, Stability.pixelInset.height);
        string[] splitLuntai = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].LunTaiLevel].Split(GlobalDefine.Data_Little_Symbol);
        ManebilityBack.pixelInset = new Rect(Manebility.pixelInset.x, Manebility.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitLuntai[3]) / 100f, Manebility.pixelInset.height);
    }
    /// <summary>
    /// Same pattern, with StabilityBack previewing field 2 of the next BianSu level entry.
    /// </summary>
    public void ForwardBianSu()
    {
        string[] splitCarDes = des.Split(GlobalDefine.Data_Large_Symbol);
        string[] splitCarInfo = splitCarDes[PlayData.CarNumber].Split(GlobalDefine.Data_Middle_Symbol);

        if (PlayData.myCarData[PlayData.CarNumber].BianSuLevel < PlayData.myCarData[PlayData.CarNumber].MaxLevel)
        {
            string[] splitBiansu = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].BianSuLevel + 1].Split(GlobalDefine.Data_Little_Symbol);
            StabilityBack.pixelInset = new Rect(Stability.pixelInset.x, Stability.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitBiansu[2]) / 100f, Stability.pixelInset.height);
        }
        else
            StabilityBack.pixelInset = Stability.pixelInset;
        string[] splitYinqing = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].YinQingLevel].Split(GlobalDefine.Data_Little_Symbol);
        SpeedBack.pixelInset = new Rect(Speed.pixelInset.x, Speed.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitYinqing[0]) / 100f, Speed.pixelInset.height);
        string[] splitChilun = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].ChiLunLevel].Split(GlobalDefine.Data_Little_Symbol);
        AccelerationBack.pixelInset = new Rect(Acceleration.pixelInset.x, Acceleration.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitChilun[1]) / 100f, Acceleration.pixelInset.height);
        string[] splitLuntai = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].LunTaiLevel].Split(GlobalDefine.Data_Little_Symbol);
        ManebilityBack.pixelInset = new Rect(Manebility.pixelInset.x, Manebility.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitLuntai[3]) / 100f, Manebility.pixelInset.height);
    }
    /// <summary>
    /// Same pattern, with ManebilityBack previewing field 3 of the next LunTai level entry.
    /// </summary>
    public void ForwardLunTai()
    {
        string[] splitCarDes = des.Split(GlobalDefine.Data_Large_Symbol);
        string[] splitCarInfo = splitCarDes[PlayData.CarNumber].Split(GlobalDefine.Data_Middle_Symbol);

        if (PlayData.myCarData[PlayData.CarNumber].LunTaiLevel < PlayData.myCarData[PlayData.CarNumber].MaxLevel)
        {
            string[] splitLuntai = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].LunTaiLevel + 1].Split(GlobalDefine.Data_Little_Symbol);
            ManebilityBack.pixelInset = new Rect(Manebility.pixelInset.x, Manebility.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitLuntai[3]) / 100f, Manebility.pixelInset.height);
        }
        else
            ManebilityBack.pixelInset = Manebility.pixelInset;
        // Resets the remaining back bars to their current values so that only the manebility bar
        // shows a preview.
        string[] splitYinqing = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].YinQingLevel].Split(GlobalDefine.Data_Little_Symbol);
        SpeedBack.pixelInset = new Rect(Speed.pixelInset.x, Speed.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitYinqing[0]) / 100f, Speed.pixelInset.height);
        string[] splitChilun = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].ChiLunLevel].Split(GlobalDefine.Data_Little_Symbol);
        AccelerationBack.pixelInset = new Rect(Acceleration.pixelInset.x, Acceleration.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitChilun[1]) / 100f, Acceleration.pixelInset.height);
        string[] splitBiansu = splitCarInfo[PlayData.myCarData[PlayData.CarNumber].BianSuLevel].Split(GlobalDefine.Data_Little_Symbol);
        StabilityBack.pixelInset = new Rect(Stability.pixelInset.x, Stability.pixelInset.y, MaxLong * GlobalDefine.screenScale.x * int.Parse(splitBiansu[2]) / 100f, Stability.pixelInset.height);
    }
}

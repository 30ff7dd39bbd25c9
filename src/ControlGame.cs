/*
 * Holds scene and vehicle resource path constants and object references for gameplay. It exposes
 * itself through the static instance assigned in Awake. resetGame only clears CarData.CarReset.
 */
using UnityEngine;

public class ControlGame : MonoBehaviour
{

    private const string SENCE_SHOW = "sence_show";

    private const string GAMESENCE1_ = "JiDi/gamesence1_";
    private const string GAMESENCE2_ = "HuangMo/gamesence2_";
    private const string GAMESENCE3_ = "ZhanZheng/gamesence3_";
    private const string GAMESENCE4_ = "CaoYuan/gamesence4_";

    private const string MAINCAMERA = "maincamera";


    //小车类型
    public const string LUHUWEISHI = "Truck/luhuweishi";
    public const string ARMY_TRUCK = "Truck/army_truck";
    public const string HANMMER_H1 = "Truck/hanmmer_H1";
    public const string HEXAWHEEL = "Truck/HEXAWHEEL";
    public const string F150 = "Truck/f150";
    public const string DKR2008 = "Truck/2008dkr";
    public const string MONTORSRALLY = "Truck/montorsrally";
    public const string HAMMERHX = "Truck/hammerHX";
    public const string PEUGEOT = "Truck/peugeot";
    public const string WUMONIKE = "Truck/wumonike";


    //导弹名字
    private const string ROCKET = "Model/Weapon/Rocket";

    //导弹持续的时间
    private const float RocketTime = 5f;

    //lightMap的数量
    private const int LightMapCount = 1;

    //游戏关卡视图
    public GameObject gamesence1_1;

    //主车子
    public GameObject Car;

    //主车子的道具
    public GameObject HuoWu;

    //UI
    private GameObject UI;

    //主车上导弹标记
    private GameObject Rocket;

    //是否刷新游戏场景
    public bool isChange;

    //显示界面
    private GameObject sence_show;

    //场景下的车辆名
    private string tempName;

    //进入游戏场景的小车ID
    public string CarLoad = null;

    //各个飞机距离默认相机距离
    private Vector3 RocketPosNear;
    private Vector3 RocketPosMid;
    private Vector3 RocketPosFar;

    private Vector3 HuoWuOldPos;

    public int suiji;

    private TiaoZheng tiaozheng;

    private FollowCamera followCamera;

    public static ControlGame instance = null;

    void Awake()
    {
        // Assigned in Awake so other scripts can use it from their Start. A newer instance
        // replaces the previous reference.
        instance = this;
    }

    public Texture2D temp1;

    void Update()
    {
    }

    void resetGame()
    {
        // This clears CarData.CarReset and changes nothing else in this class.
        CarData.CarReset = false;
    }
}

/*
 * Builds and runs the levels of one of four level groups, chosen in Awake from the lowercase name
 * of the object this sits on. LoadingGame destroys the current level root and instantiates the
 * next level prefab, its UI, the chosen car and, on some levels, three extra objects, all parented
 * under gamesence1_1 so that one Destroy removes them together. Update starts that load through
 * the static CarData.isSkip flag and also handles timed rockets in one group, car reset, pause and
 * death. State is shared through static CarData and PlayData fields, and FollowCamera reads
 * isChange and gamesence1_1 to find the car.
 */
using UnityEngine;
//
public class Control : MonoBehaviour
{
	private const string JIDI = "jidi";
	private const string HUANGMO = "huangmo";
	private const string ZHANZHENG = "zhanzheng";
	private const string CAOYUAN = "caoyuan";
	private const string SENCE_SHOW = "sence_show";
	private const string ZHADAN = "zhadan";
	private const string STAR = "star";
	private const string JIANSUDAI = "jiansudai";
	private const string GAMESENCE1_ = "JiDi/gamesence1_";
	private const string GAMESENCE2_ = "HuangMo/gamesence2_";
	private const string GAMESENCE3_ = "ZhanZheng/gamesence3_";
	private const string GAMESENCE4_ = "CaoYuan/gamesence4_";
	private const string MAINCAMERA = "maincamera";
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
	public const string AMG = "Truck/AMG";
	//
	public GameObject[] LevelPrefab = new GameObject[16];//Level
	public GameObject gamesence1_1;//Gamesence
	public GameObject Car;//车
	public GameObject HuoWuPrefab;//Level 火柴人
	/// <summary>
	/// Filled only on levels listed in PlayData.MoveLevel; the reset code checks entry 0 for null
	/// before moving all three back.
	/// </summary>
	public GameObject[] HuoWu = new GameObject[3];//Level 火柴人
	/// <summary>
	/// World positions for the three HuoWu objects, chosen per truck in LoadingGame and reused on
	/// reset to put them back.
	/// </summary>
	private Vector3[] HuoWuOldPos = new Vector3[3];
	/// <summary>
	/// Number of the next level to build; LoadingGame copies it into PlayData.GuanQiaNumber and
	/// then advances it, wrapping to 1 after 16.
	/// </summary>
	public int count = 1;
	//关卡
	private const float RocketTime = 5;//火箭间隔时长
	public GameObject ROCKET;//火箭
	private GameObject pauseUI;//暂停UI
	private GameObject playUI;//运行UI
	private GameObject displayUI;//状态UI
	private GameObject resultUI;//结果UI
	private GameObject Rocket;//火箭
	private GameObject myLoseUI;//失败UI
	private GameObject mapviewUI;//选择地图UI

	private const int LightMapCount = 1;
	/// <summary>
	/// Raised whenever a new car exists; FollowCamera clears it after retargeting.
	/// </summary>
	public bool isChange = false;//是否替换
	private bool isLoseUI = false;
	private GameObject sence_show;//开场动画场景
	private string GAMESENCE;
	private string LIGHTMAPSENCE;
	private string tempName;
	public string CarLoad;
	//###########################################
	private Vector3 RocketPosNear;//火箭误差位置
	private Vector3 RocketPosMid;//火箭误差位置
	private Vector3 RocketPosFar;//火箭误差位置
	/// <summary>
	/// Seconds until the next rocket; counts down in Update and restarts at RocketTime.
	/// </summary>
	private float TimeCount = RocketTime;
	public int suiji;
	private int loadsThisFrame;
	private FollowCamera followCamera;
	//重生
	public static Control instance;
	private bool isMoveLevel;
	//##################################
	//读取灯光图片
	public Texture2D temp1;
	/// <summary>
	/// Limits the reset work in Update to one pass until resetGame clears it 1.1 seconds later.
	/// </summary>
	private bool isOnce = false;

	void Awake()
	{
		instance = this;
		count=PlayData.GuanQiaNumber;//初始化关卡
		TimeCount=RocketTime;
		// The object's name, lowercased, must match one of the four group constants, since Update
		// calls GAMESENCE.Equals on every frame.
		if (transform.name.ToLower().Equals(JIDI))
		{
			GAMESENCE = GAMESENCE1_;
			LIGHTMAPSENCE = JIDI;
		}
		else if (transform.name.ToLower().Equals(HUANGMO))
		{
			GAMESENCE = GAMESENCE2_;
			LIGHTMAPSENCE = HUANGMO;
		}
		else if (transform.name.ToLower().Equals(ZHANZHENG))
		{
			GAMESENCE = GAMESENCE3_;
			LIGHTMAPSENCE = ZHANZHENG;
		}
		else if (transform.name.ToLower().Equals(CAOYUAN))
		{
			GAMESENCE = GAMESENCE4_;
			LIGHTMAPSENCE = CAOYUAN;
		}
		#region Camera View Statement - Template
		// Needs FollowCamera's Awake to have run first so that FollowCamera.instance is set.
		followCamera = FollowCamera.instance.transform.GetComponent<FollowCamera>();
		#endregion
		
		if (GlobalDefine.PhoneLevel > -1) {
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.GAME_PLAY_BGM);//播放背景音乐
		} 
		if (Application.loadedLevel == ApplicationLevel.DESERT_SENCE || Application.loadedLevel == ApplicationLevel.GRASS_SENCE) {
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.WIND_BGM);//这里是沙尘暴声音
		}
		// Raising isSkip here makes the LoadingGame call in Start build the first level.
		CarData.isSkip = true;
		Platform.hideFreatureView ();
	}
	void Start()
	{
		LoadingGame();
	}

	void Update()
	{
		// LoadingGame runs every frame but does nothing unless CarData.isSkip is set and
		// loadsThisFrame is below 1.
		LoadingGame();
		// loadsThisFrame blocks a second build in the frame where Start already loaded; clearing it here lets
		// the next isSkip request through.
		if(loadsThisFrame > 0)loadsThisFrame = 0;
			if (Input.GetKeyUp(KeyCode.Escape) && Platform.checkScreenViewIsShowing())
			{
				Platform.closeScreenView();		
			}
		// Rockets spawn only in the GAMESENCE3_ group and only when PhoneLevel is above 1.
		if (GAMESENCE.Equals(GAMESENCE3_)&&GlobalDefine.PhoneLevel>1)//战争14
		{
			if (TimeCount > 0)
			{
				TimeCount -= Time.deltaTime;
			}
			else
			{
				TimeCount = RocketTime;
				//火箭误差位置
				RocketPosNear = new Vector3(Car.transform.position.x - 11, Car.transform.position.y + 15, Car.transform.position.z + 3);
				RocketPosMid = new Vector3(Car.transform.position.x - 11, Car.transform.position.y + 15, Car.transform.position.z - 10);
				RocketPosFar = new Vector3(Car.transform.position.x - 11, Car.transform.position.y + 15, Car.transform.position.z - 22);
				Rocket = Instantiate(ROCKET) as GameObject;
				// Integer Random.Range excludes the upper bound, so suiji is 0, 1 or 2 and one of
				// the three cases always applies.
				suiji = Random.Range(0, 3);
				switch (suiji)
				{
					case 0:
						Rocket.transform.position = RocketPosNear;
						 break;
					case 1:
						Rocket.transform.position = RocketPosMid;
						 break;
					case 2:
						Rocket.transform.position = RocketPosFar;
						 break;
				}
			}
		}
            //重生
		if(CarData.CarReset)
		{
			// These flags are cleared on every frame while CarReset stays true, not only on the
			// first.
			CarData.isStart = false;
			CarData.isNitro = false;
			CarData.isBaoZha = false;
			CarData.isDingBan = false;
			CarData.isFeiLun = false;
			CarData.isLiuSha = false;
			CarData.NitroCount = 0;
			CarData.StarCount = 0;
			CarData.isQiZhongJi = false;
			CarData.isQiZhongJiMove = false;
			CarData.notMove = true;
			// Runs once per reset: isOnce blocks repeats until resetGame clears it along with
			// CarReset.
			if (!isOnce && CarData.CarReset)
			{
				// Level numbers run 16 per scene after SENCE_BASE; for example, the scene at
				// SENCE_BASE + 1 with level 3 gives 1 * 16 + 3 = 19.
				int levelNumber = (Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber;
				Platform.resetLevelFlurrySend(levelNumber.ToString());
				if(Car != null){
					Destroy(Car);
				}
				// The new car is parented to the level root so that the next LoadingGame destroys
				// it with the level.
				Car= Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;
				Car.transform.parent = gamesence1_1.transform;
				if (HuoWu[0] != null) {
					for (int i = 0; i < 3; i++) {
						HuoWu[i].transform.position = HuoWuOldPos[i];
					}
				}
				//===========================
				if (GlobalDefine.PhoneLevel > -1) {
					Audio.instance.playSound(Audio.STATE_AUDIO_NAME.GAME_PLAY_BGM);//播放背景音乐
				}
				isOnce = true;
				// CarReset stays true for these 1.1 seconds, which keeps notMove set and isChange
				// raised, so the camera keeps retargeting to the new car.
				Invoke("resetGame", 1.1f);
			}
			isChange = true;
		}

		//暂停 Control Pause
		if (CarData.isPause)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;
		// Death is handled once: isFinished or FinishedGame stop it from repeating, and isDied is
		// cleared either way.
		if (CarData.isDied)
		{
			//结束 Game Over
			if (!(CarData.isFinished || CarData.FinishedGame))
			{
				CarData.isFinished = true;
				CarData.isStart = false;
				CarData.notMove = true;
				// isLoseUI keeps a second death within the 1.2 second delay from scheduling
				// another lose screen.
				if(myLoseUI == null && !isLoseUI)
				{
					Audio.instance.playSound(Audio.STATE_AUDIO_NAME.CAR_BOOM);//播放车毁爆炸声音
					Invoke("ShowLoseUI", 1.2f);
					isLoseUI = true;
				}
			}
			CarData.isDied = false;
		}
	}

	/// <summary>
	/// Called by Invoke from the reset branch of Update; lets the car move again and allows the
	/// next reset.
	/// </summary>
	private void resetGame()
	{
		CarData.CarReset = false;
		CarData.notMove = false;
		isOnce = false;
	}

	/// <summary>
	/// Clears isLoseUI, while the now-set myLoseUI keeps Update from scheduling another lose screen
	/// as long as it exists.
	/// </summary>
	private void ShowLoseUI()
	{
		myLoseUI = Instantiate(UIshowCT.instance.LoseUI) as GameObject;//UI
		isLoseUI = false;
	}

	/// <summary>
	/// Builds the level numbered count when CarData.isSkip is raised. In order, it destroys the old
	/// level root, records the level, loads its lightmap, names the next scene when this is level
	/// 16, instantiates the level prefab and adjusts its children, adds the UI, picks the car and,
	/// on MoveLevel levels, the three HuoWu objects, then advances count and clears isSkip.
	/// </summary>
	private void LoadingGame()
	{
		if (CarData.isSkip && loadsThisFrame < 1)
		{
			loadsThisFrame ++;
			// Destroying the root also removes the previous car, UI and HuoWu objects, since all
			// of them are parented under it.
			Destroy(gamesence1_1);
			PlayData.GuanQiaNumber = count;
			int levelNumber = (Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber;
			Platform.selectLevelFlurrySend(levelNumber.ToString());
            // LevelHasIn is indexed by scene offset and zero-based level; a 0 marks a level not
            // yet entered, which is then saved and reported once.
            if (PlayData.LevelHasIn[Application.loadedLevel - ApplicationLevel.SENCE_BASE, PlayData.GuanQiaNumber - 1] == 0)
            {
                PlayData.saveLevelHasIn(Application.loadedLevel, PlayData.GuanQiaNumber);
				Platform.firstgoLevelFlurrySend(((Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber).ToString ());
            }
			//灯光
			temp1 = Resources.Load("HongBeiTexture/" + LIGHTMAPSENCE + count + "/LightmapFar-0") as Texture2D ;
			// Level 16 still builds below. This only sets the scene PlayData.GameSence names next,
			// using a Y-suffixed name when PhoneLevel is -1 except in the GAMESENCE4_ group, and
			// sets count to 0 so the count++ at the end makes the next level 1.
			if (count == 16)
			{
				if (GAMESENCE == GAMESENCE2_)
				{
					PlayData.GameSence = "JiDiSence";
					if (GlobalDefine.PhoneLevel == -1)
					{
						PlayData.GameSence = "JiDiSenceY";
					}
				}
				else if (GAMESENCE == GAMESENCE1_)
				{
					PlayData.GameSence = "ZhanZhengSence";
					if (GlobalDefine.PhoneLevel == -1)
					{
						PlayData.GameSence = "ZhanZhengSenceY";
					}
				}
				else if (GAMESENCE == GAMESENCE3_)
				{
					PlayData.GameSence = "CaoYuanSence";
					if (GlobalDefine.PhoneLevel == -1)
					{
						PlayData.GameSence = "CaoYuanSenceY";
					}
				}
				else if (GAMESENCE == GAMESENCE4_)
				{
					PlayData.GameSence = "Play";
				}
				count = 0;
			}
			//第14关起没有星星
			if (PlayData.GuanQiaNumber >= 14)
			{
				CarData.StarCount=0;
			}
            #region Class For change Car you Want - To Use
                // isMoveLevel ends true only if levelNumber equals one of the first 11 MoveLevel
                // entries; each miss sets it false, and a hit breaks out.
                for (int i = 0; i < 11; i++)
                {
                    if (levelNumber == PlayData.MoveLevel[i])
                    {
						isMoveLevel = true;
						
                        break;
						
                    }
                    isMoveLevel = false;
                }
				
				CarLoad = PlayData.CarName[PlayData.CarNumber];
				// Replaces the scene's lightmaps with the single far map loaded above; skipped
				// when PhoneLevel is -1.
				if (GlobalDefine.PhoneLevel > -1)
				{
					LightmapData[] temp = new LightmapData[LightMapCount];
					temp[0] = new LightmapData();
					temp[0].lightmapFar = temp1;
					LightmapSettings.lightmaps = temp;
				}
				
				// GuanQiaNumber must be 1 to 16 here to index LevelPrefab.
				gamesence1_1 = Instantiate(LevelPrefab[PlayData.GuanQiaNumber - 1]) as GameObject;
				//消除修建物
				foreach (Transform go in gamesence1_1.GetComponentsInChildren<Transform>())
                {
					// At PhoneLevel 0, children with these names and no renderer are removed from
					// the new level.
					if (GlobalDefine.PhoneLevel == 0){
						if (go.name.ToLower().Equals("xianrenzhang") && go.renderer == null)
						{
							Destroy(go.gameObject);
						}
						if (go.name.ToLower().Equals("shu") && go.renderer == null)
						{
							Destroy(go.gameObject);
						}
						if (go.name.ToLower().Equals("dust storm") && go.renderer == null)
						{
							Destroy(go.gameObject);
						}
						if (go.name.ToLower().Equals("fire") && go.renderer == null)
						{
							Destroy(go.gameObject);
						}
					}
                    if (go.name.ToLower().Equals(ZHADAN) && go.renderer != null)
                    {
                        // Unity objects convert to bool, so comparing to false tests for a missing
                        // component; each component is added only when absent.
                        if (go.GetComponent<ZhaDan>() == false)
                        {
                            go.gameObject.AddComponent<ZhaDan>();
                        }
                    }
                    if (go.name.ToLower().Equals(STAR) && go.renderer != null)
                    {
                        if (go.GetComponent<StarControl>() == false)
                        {
                            go.gameObject.AddComponent<StarControl>();
                        }
                    }
                    if (go.name.ToLower().Equals(JIANSUDAI) && go.renderer != null)
                    {
                        if (go.GetComponent<MeshCollider>() == null)
                        {
                            go.gameObject.AddComponent<MeshCollider>();
                        }
                    }
                }
				// Each UI copy gets a (Clone) suffix on its name; FinalDoor finds the result UI by
				// that name under the level root.
				playUI = Instantiate(UIshowCT.instance.PlayUI) as GameObject;
				playUI.transform.parent = gamesence1_1.transform;
				pauseUI = Instantiate(UIshowCT.instance.PauseUI) as GameObject;
				pauseUI.transform.parent = gamesence1_1.transform;
				displayUI = Instantiate(UIshowCT.instance.PlayDisplayUI) as GameObject;
				displayUI.transform.parent = gamesence1_1.transform;
				resultUI = Instantiate(UIshowCT.instance.ResultUI) as GameObject;
				resultUI.transform.parent = gamesence1_1.transform;
				CarData.parent = gamesence1_1.transform;
            #endregion
            if (isMoveLevel)
            {
                // On MoveLevel levels only cars 1, 2 and 4 are allowed; any other choice is saved
                // in beforeNumber and replaced by car 1.
                if (PlayData.CarNumber != 1 && PlayData.CarNumber != 2 && PlayData.CarNumber != 4)
                {
					PlayData.beforeNumber = PlayData.CarNumber;

					PlayData.CarNumber = 1;
					CarLoad = PlayData.CarName[PlayData.CarNumber];

                }
				// Only these three trucks set HuoWu positions; any other CarLoad keeps the
				// positions from an earlier build.
				switch(CarLoad)
				{
					case ARMY_TRUCK:
						HuoWuOldPos[0] = new Vector3 (1.25f, 0.3f, -0.17f);
						HuoWuOldPos [1] = new Vector3 (0.9f, 0.3f, -0.17f);
						HuoWuOldPos [2] = new Vector3 (1.1f, 0.3f, 0.2f);
						break;
					case HANMMER_H1:
						HuoWuOldPos[0] = new Vector3 (1.1f, 0.3f, -0.17f);
						HuoWuOldPos [1] = new Vector3 (0.8f, 0.3f, 0.0f);
						HuoWuOldPos [2] = new Vector3 (1.1f, 0.3f, 0.2f);
						break;
					case F150:
						HuoWuOldPos[0] = new Vector3 (1.25f, 0.3f, -0.17f);
						HuoWuOldPos [1] = new Vector3 (0.9f, 0.3f, -0.17f);
						HuoWuOldPos [2] = new Vector3 (1.1f, 0.3f, 0.2f);
						break;
				}
                // Positions are set before parenting, and assigning a parent keeps the world
                // position, so HuoWuOldPos holds world coordinates.
                for (int j = 0; j < 3; j++)
                {
					HuoWu[j] = Instantiate(HuoWuPrefab) as GameObject;
					HuoWu[j].transform.position = HuoWuOldPos[j];
					HuoWu[j].transform.parent = gamesence1_1.transform;
                }
            }
            else {
                    // Leaving a MoveLevel level restores the car chosen before the swap.
                    PlayData.CarNumber = PlayData.beforeNumber;
            }
			Car = Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;
			Car.transform.parent = gamesence1_1.transform;
			if (GlobalDefine.PhoneLevel > -1) {
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.GAME_PLAY_BGM);//播放背景音乐
			} 
			if (Application.loadedLevel == ApplicationLevel.DESERT_SENCE || Application.loadedLevel == ApplicationLevel.GRASS_SENCE) {
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.WIND_BGM);//这里是沙尘暴声音
			}
			// count now names the following level for the next isSkip request.
			count++;
			CarData.isSkip = false;
			CarData.isStart = false;
			// Tells FollowCamera to find the new car under gamesence1_1.
			isChange = true;
			{
                    // The TCUI panel appears on the very first play, and also on level 6 or level
                    // 5 while LevelAchieve for that level is below 1.
                    if(PlayData.isFirstPlay == 0)
                    {					
                        GameObject myTC = Instantiate (UIshowCT.instance.TCUI) as GameObject;
						PlayData.isFirstPlay = 1;
					}
					if(PlayData.LevelAchieve[0,5] < 1&&PlayData.GuanQiaNumber==6)
					{
						GameObject myTC = Instantiate (UIshowCT.instance.TCUI) as GameObject;
					}
					else if(PlayData.LevelAchieve[0,4]<1&&PlayData.GuanQiaNumber==5)
					{
                        GameObject myTC = Instantiate (UIshowCT.instance.TCUI) as GameObject;
					}
			}
		}
	}
}

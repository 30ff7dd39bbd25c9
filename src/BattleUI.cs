/*
 * This is the battle-mode entry screen with return, garage and go buttons, plus a display child
 * that receives CarMessageDisplay. findTransform stops the scene camera from moving and marks it
 * as being in stage selection, then wires each button to the shared handlers and the cube press
 * animations. Touch plays the press clip and a sound, and leave plays the unpress clip. Tap either
 * replaces this screen with the theme or garage UI, or hands off to the Loading scene for battle.
 * Escape repeats the return path.
 */
using UnityEngine;


public class BattleUI : BaseUILogic
{
    //上面是要显示的固定格式的名字
    private const string RETURN_GROUND = "returnground";
    private const string GARAGE_GROUND = "garageground";
    private const string DISPLAY_GROUND = "display";
    private const string GO_GROUND = "goground";
    /// <summary>
    /// Set when findTransform runs, so other code can reach the live screen.
    /// </summary>
    public static BattleUI instance;

    public ClickButton returnButton;
    public ClickButton garageButton;
    public ClickButton goButton;
    /// <summary>
    /// start:开始方法，完成两件事：1、查找物体transform信息2、给物体添加各种脚本
    /// </summary>
    private void Start()
    {
        init();
    }

    /// <summary>
    /// 查找transform
    /// </summary>
    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);
        // The camera flags are set before any button exists, so the camera is held still for the
        // whole time this screen is open.
        SenceShowCamera.instance.canMove = false;
        SenceShowCamera.instance.inXuanGuan = true;
        Transform[] allTransform = GetComponentsInChildren<Transform>();//查找所有ui下的物体
        foreach (Transform tempforTransform in allTransform)//遍历所有物体
        {
            if (tempforTransform.name.ToLower().Equals(RETURN_GROUND))//返回
            {
                returnButton = tempforTransform.gameObject.AddComponent<ClickButton>();
                // The signs are the only thing the shared handlers use to tell these three buttons
                // apart.
                returnButton.sign = UiNumber.BATTLE_RETURN;
                commonButtonSet(returnButton);
            }

            if (tempforTransform.name.ToLower().Equals(GARAGE_GROUND))//车库
            {
                garageButton = tempforTransform.gameObject.AddComponent<ClickButton>();
                garageButton.sign = UiNumber.BATTLE_GARAGE;
                commonButtonSet(garageButton);
            }

            if (tempforTransform.name.ToLower().Equals(GO_GROUND))//go
            {
                goButton = tempforTransform.gameObject.AddComponent<ClickButton>();
                goButton.sign = UiNumber.BATTLE_GO;
                commonButtonSet(goButton);
            }

            if (tempforTransform.name.ToLower().Equals(DISPLAY_GROUND))
            {
                // The display child gets a CarMessageDisplay, not a button.
                tempforTransform.gameObject.AddComponent<CarMessageDisplay>();
            }
            
        }
    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
        // Both calls are needed. The touch and leave handlers call obj.animation and play the cube
        // clip names, which exist only after commonCubeButtonAnimationSet has added the component
        // and clips.
        commonCubeButtonAnimationSet(clickButton);
    }

    /// <summary>
    /// commonTouchButton:触碰Button公共方法COMMON_START
    /// </summary>
    /// <returns>bool</returns>
    /// <remarks>引用BaseUILogic中的变量及接口，完成UI特定功能</remarks>
    public override bool commonTouchButton(BaseButton obj)
    {
        switch (obj.sign)
        {

            case UiNumber.BATTLE_RETURN:
                //返回
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.BATTLE_GARAGE:
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.BATTLE_GO:
                //go
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
        }

        // The method returns true for every sign, including ones no case matches.
        return true;
    }
    /// <summary>
    /// commonLeaveButton:离开Button公共方法
    /// </summary>
    /// <remarks>引用BaseUILogic中的变量及接口，完成UI特定功能</remarks>
    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {

            case UiNumber.BATTLE_RETURN:
                //返回
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
            case UiNumber.BATTLE_GARAGE:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }                
                break;
            case UiNumber.BATTLE_GO:
                //go
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
        }
    }

    /// <summary>
    /// commonTapButton:提交Button公共方法
    /// </summary>
    /// <remarks>引用BaseUILogic中的变量及接口，完成UI特定功能</remarks>
    public override void commonTapButton(BaseButton obj)
    {
        GameObject show;
        switch (obj.sign)
        {

            case UiNumber.BATTLE_RETURN:
                //返回
                show = Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                if (GarageCar.instance)
                {
                    Destroy(GarageCar.instance.gameObject);
                }
                Destroy(gameObject);
                break;
            case UiNumber.BATTLE_GARAGE:
                show = Instantiate(UIshowCT.instance.GarageUI) as GameObject;
                // The camera's garage flags and GuanQiaNum are set here, before the garage UI's
                // own code runs and this screen is destroyed.
                SenceShowCamera.instance.zhutiGarage = false;
                SenceShowCamera.instance.guanqiaGarage = true;
                SenceShowCamera.instance.GuanQiaNum = 3;
                if (GarageCar.instance)
                {
                    Destroy(GarageCar.instance.gameObject);
                }
                Destroy(gameObject);
                break;            
            case UiNumber.BATTLE_GO:
                //go
                if (PlayData.LevelLock[2] > 0)
                {
                    PlayData.GameSence = "ZhanZhengSence";
                    // A PhoneLevel of -1 selects the alternate battle scene name.
                    if (GlobalDefine.PhoneLevel == -1)
                    {
                        PlayData.GameSence = "ZhanZhengSenceY";
                    }
                    // The battle UI prefab reference is kept in PlayData.GameUI before its
                    // UIshowCT field is cleared below.
                    PlayData.GameUI = UIshowCT.instance.BattleUI;

                    // Clears slots 0 to 10 of CarShowCT.instance.myCar.
                    for (int i = 0; i < 11;i++ )
                    {
                        CarShowCT.instance.myCar[i] = null;
                    }
                	// Nulling every UI prefab reference lets Resources.UnloadUnusedAssets free
                	// those assets before Loading is opened. The chosen battle scene name is left
                	// in PlayData.GameSence.
                	UIshowCT.instance.BattleUI = null;
                	UIshowCT.instance.CarUpgradeUI = null;
                	UIshowCT.instance.CreditsUI = null;
                	UIshowCT.instance.DailyRewardTwo = null;
                	UIshowCT.instance.DesertUI = null;
                	UIshowCT.instance.ExitUI = null;
                	UIshowCT.instance.GarageUI = null;
                	UIshowCT.instance.GrassUI = null;
                	UIshowCT.instance.MapUI = null;
                	UIshowCT.instance.MapViewUI = null;
                	UIshowCT.instance.PolarUI = null;
                	UIshowCT.instance.RateUI = null;
                	UIshowCT.instance.RewardWindow = null;
                	UIshowCT.instance.SheZhiUI = null;
                	UIshowCT.instance.ShouYeUI = null;
                	UIshowCT.instance.StoreCoinUI = null;
                	UIshowCT.instance.StoreMoneyUI = null;
                	UIshowCT.instance.TCUI = null;
                	UIshowCT.instance.TCStoreUI = null;
                	UIshowCT.instance.WheelUI = null;
                	UIshowCT.instance.ZhuTiUI = null;
                	UIshowCT.instance.UpGradeUI = null;
                	Resources.UnloadUnusedAssets ();
                	Application.LoadLevel ("Loading");
                }
                break;
            default://如果command并没有对这个命令，这个命令会丢弃掉

                break;
        }
    }
    /// <summary>
    /// commonDragButton:拖动Button公共方法
    /// </summary>
    /// <remarks>引用BaseUILogic中的变量及接口，完成UI特定功能</remarks>
    public override void commonDragButton(BaseButton obj)
    {

    }


    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
        {
            // Escape runs the same steps as tapping the return button.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                GameObject show;
                show = Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                if (GarageCar.instance)
                {
                    Destroy(GarageCar.instance.gameObject);
                }
                Destroy(gameObject);
            }
        }
    }
    
}

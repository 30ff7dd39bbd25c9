/*
 * Controls the desert stage-selection screen. Setup holds SenceShowCamera still and flags it as in
 * stage selection. It wires the return, garage and go buttons and adds CarMessageDisplay to the
 * display child. Press and leave play the button animations, with a click sound on press. Return
 * and Escape rebuild the ZhuTi screen, and garage opens the garage with stage-selection camera
 * flags; both remove any GarageCar first. Go records the desert scene, clears prefab references
 * and loads the Loading scene.
 */
using UnityEngine;
using System;

public class DesertUI : BaseUILogic {
	
	public ClickButton returnButton;
	public ClickButton garageButton;
    public ClickButton goButton;
	public static DesertUI instance;
	private const string RETURN_GROUND = "returnground";
	private const string GARAGE_GROUND = "garageground";
    private const string DISPLAY_GROUND = "display";
    private const string GO_GROUND = "goground";
	
	void Start () {
        init();
	}
	
    public override void findTransform()
    {
		instance = this;
		gameObject.SetActiveRecursively(true);
        // The camera stays still and is marked as in stage selection while this screen is built.
        SenceShowCamera.instance.canMove = false;
        SenceShowCamera.instance.inXuanGuan = true;
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.name.ToLower().Equals(RETURN_GROUND))
            {
                returnButton = child.gameObject.AddComponent<ClickButton>();
                returnButton.sign = UiNumber.DESERT_RETURN;
                commonButtonSet(returnButton);
            }
			if (child.name.ToLower().Equals(GARAGE_GROUND))
            {
                garageButton = child.gameObject.AddComponent<ClickButton>();
                garageButton.sign = UiNumber.DESERT_GARAGE;
                commonButtonSet(garageButton);
            }
            if (child.name.ToLower().Equals(GO_GROUND))
            {
                goButton = child.gameObject.AddComponent<ClickButton>();
                goButton.sign = UiNumber.DESERT_GO;
                commonButtonSet(goButton);
            }
           if (child.name.ToLower().Equals(DISPLAY_GROUND))
            {
                // The display child gets a CarMessageDisplay rather than a button.
                child.gameObject.AddComponent<CarMessageDisplay>();
            }
        }
    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
        commonCubeButtonAnimationSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            // All three buttons handle a press the same way: play the press clip unless it is
            // already running, then the click sound.
            case UiNumber.DESERT_RETURN:
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
			case UiNumber.DESERT_GARAGE:
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.DESERT_GO:
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
        }
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            // Release plays the unpress clip, with no sound.
            case UiNumber.DESERT_RETURN:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }

                break;
			case UiNumber.DESERT_GARAGE:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }

                break;
            case UiNumber.DESERT_GO:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }

                break;
        }
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            // Return builds the ZhuTi screen first, then removes any garage car model and this
            // screen.
            case UiNumber.DESERT_RETURN:
                GameObject _terrainUI = Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                if (GarageCar.instance)
                {
                    Destroy(GarageCar.instance.gameObject);
                }
                Destroy(gameObject);
                break;
			case UiNumber.DESERT_GARAGE:
                // The camera is told the garage came from stage selection: zhutiGarage off,
                // guanqiaGarage on, GuanQiaNum 1.
                GameObject _GarageUI = Instantiate(UIshowCT.instance.GarageUI) as GameObject;
                SenceShowCamera.instance.zhutiGarage = false;
                SenceShowCamera.instance.guanqiaGarage = true;
                SenceShowCamera.instance.GuanQiaNum = 1;
                if (GarageCar.instance)
                {
                    Destroy(GarageCar.instance.gameObject);
                }
                Destroy(gameObject);
                break;
            case UiNumber.DESERT_GO:
                // Go needs LevelLock[0] above 0, that is, at least one open desert stage;
                // otherwise the tap does nothing.
                if (PlayData.LevelLock[0] > 0)
                {
                    PlayData.GameSence = "HuangMoSence";
                    // A PhoneLevel of -1 selects the HuangMoSenceY scene name instead.
                    if (GlobalDefine.PhoneLevel == -1)
                    {
                        PlayData.GameSence = "HuangMoSenceY";
                    }
                    // GameUI takes the DesertUI prefab before UIshowCT.DesertUI is nulled below,
                    // so PlayData still holds it afterwards.
                    PlayData.GameUI = UIshowCT.instance.DesertUI;
                    // Nulling the car slots and UI prefab fields leaves those assets unreferenced,
                    // so Resources.UnloadUnusedAssets can release them before the Loading scene is
                    // requested.
                    for (int i = 0; i < 11; i++)
                    {
                        CarShowCT.instance.myCar[i] = null;
                    }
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
                    Resources.UnloadUnusedAssets();
                    Application.LoadLevel("Loading");
                }
                break;
        }
    }

    public override void commonDragButton(BaseButton obj)
    {
    }

    void Update()
    {
        // Escape repeats the return button's tap path.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GameObject _terrainUI = Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
            if (GarageCar.instance)
            {
                Destroy(GarageCar.instance.gameObject);
            }
            Destroy(gameObject);
        }
    }
}

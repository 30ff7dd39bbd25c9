/*
 * Controls the grass map's screen. findTransform puts the scene camera into level-selection mode
 * and wires the return, garage and Go buttons with press animations, and it adds a
 * CarMessageDisplay to the display child. Touch plays the press animation and a click sound, leave
 * plays the release animation, and the real action happens on tap. Return and garage instantiate
 * another UI prefab, then destroy this screen and any GarageCar. When a grass level is unlocked,
 * Go picks the scene, drops references to cars and UI prefabs, unloads unused assets and loads the
 * Loading level. The Escape key acts like Return.
 */
using System;
using UnityEngine;

public class GrassUI : BaseUILogic {
	
	//公用函数 ************ 开始
	private const string RETURN_GROUND = "returnground";
	private const string GARAGE_GROUND = "garageground";
	private const string DISPLAY_GROUND = "display";
	private const string GO_GROUND = "goground";
	//公用函数 ************ 结束
	
	//*******************引用变量   开始
	public static GrassUI instance;
	//*******************引用变量  结束
	
	//*******************按钮   开始
	public ClickButton returnButton;
    public ClickButton garageButton;
	public ClickButton goButton;
	//*******************按钮  结束
	
	// Use this for initialization
	void Start () {
        init();
	}
    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);
		// The camera is frozen and flagged as in level selection before any button is created.
		SenceShowCamera.instance.canMove = false;
		SenceShowCamera.instance.inXuanGuan=true;
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
			if (child.name.ToLower().Equals (RETURN_GROUND)) 
			{
				//设置按钮
				returnButton = child.gameObject.AddComponent<ClickButton>();
				returnButton.sign = UiNumber.GRASS_RETURN;
				commonButtonSet(returnButton);
			}            
			if (child.name.ToLower().Equals(GARAGE_GROUND)) 
			{
				garageButton = child.gameObject.AddComponent<ClickButton>();
				garageButton.sign = UiNumber.GRASS_GARAGE;
				commonButtonSet(garageButton);
			}  
			if (child.name.ToLower().Equals(GO_GROUND)) 
			{
				goButton = child.gameObject.AddComponent<ClickButton>();
				goButton.sign = UiNumber.GRASS_GO;
				commonButtonSet(goButton);
			}    
			if (child.name.ToLower().Equals(DISPLAY_GROUND)) 
			{
				child.gameObject.AddComponent<CarMessageDisplay>();
			}   
        }
    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
		//创建动画
		commonCubeButtonAnimationSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.GRASS_RETURN:  //点击返回
				// Checking IsPlaying keeps a repeated touch from restarting a press animation that
				// is still running.
				if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                	obj.animation.Play(obj.pressAnimationStr);
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);	
                break;
			case UiNumber.GRASS_GARAGE:   //点击车库
				if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                	obj.animation.Play(obj.pressAnimationStr);
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);	
                break;
			case UiNumber.GRASS_GO:   //点击Go
				if(!obj.animation.IsPlaying(obj.pressAnimationStr)) 
						obj.animation.Play(obj.pressAnimationStr);
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);	
                break;
        }

        return true;
    }
    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.GRASS_RETURN:  
					if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
                    	obj.animation.Play(obj.unPressAnimationStr);
                break;
			case UiNumber.GRASS_GARAGE:
					if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
                    	obj.animation.Play(obj.unPressAnimationStr);
				break;
			case UiNumber.GRASS_GO:
					if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
                    	obj.animation.Play(obj.unPressAnimationStr);
				break;
        }
    }
    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.GRASS_RETURN:
                // The main theme UI is instantiated before this screen is destroyed, and the
                // garage preview car is removed only when GarageCar.instance exists.
                GameObject push = Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
				if(GarageCar.instance)
					Destroy (GarageCar.instance.gameObject);
					// Only the line above belongs to the if, so this screen is destroyed whether
					// or not a GarageCar exists.
					Destroy(gameObject);
                break;
			case UiNumber.GRASS_GARAGE:
				GameObject GarageUI =Instantiate(UIshowCT.instance.GarageUI) as GameObject;
					
				// These flags mark the garage as opened from level selection rather than from the
				// theme screen, and GuanQiaNum is set to 4 for this screen.
				SenceShowCamera.instance.zhutiGarage=false;
				SenceShowCamera.instance.guanqiaGarage = true;
				SenceShowCamera.instance.GuanQiaNum=4;
				if(GarageCar.instance)
					Destroy (GarageCar.instance.gameObject);
					Destroy(gameObject);
				break;
			case UiNumber.GRASS_GO:
				//判断地图是否已解锁

					if(PlayData.LevelLock[3]>0)
					{

						PlayData.GameSence = "CaoYuanSence";
						// Devices placed in the lowest tier by GlobalDefine.property load the
						// "CaoYuanSenceY" variant instead.
						if(GlobalDefine.PhoneLevel == -1) 
						{ 
							PlayData.GameSence = "CaoYuanSenceY";
						}
						// GameUI takes the grass UI prefab before the UIshowCT fields are cleared
						// below, so PlayData keeps its own reference to it.
						PlayData.GameUI  = UIshowCT.instance.GrassUI; 

						// Clears slots 0 to 10 of CarShowCT.instance.myCar.
						for(int i=0;i<11;i++){
							CarShowCT.instance.myCar[i] = null;
						}

						// Nulling these prefab references, together with the cars above, means
						// they no longer hold the assets when Resources.UnloadUnusedAssets runs.
						UIshowCT.instance.BattleUI = null;
						UIshowCT.instance.CarUpgradeUI = null;
						UIshowCT.instance.CreditsUI = null;
						UIshowCT.instance.DailyRewardTwo = null;
						UIshowCT.instance.DesertUI= null;

						UIshowCT.instance.ExitUI	= null;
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

    

    // Update is called once per frame
    void Update()
    {
		// Unity reports the Android back button as KeyCode.Escape; this runs the same steps as a
		// tap on Return.
		if(Input.GetKeyUp(KeyCode.Escape))
        {	
                GameObject push = Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
				if(GarageCar.instance)
					Destroy (GarageCar.instance.gameObject);
					Destroy(gameObject);	
        }
    }
}

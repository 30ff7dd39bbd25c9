/*
 * Drives a level-select screen with return, garage and go buttons plus a CarMessageDisplay.
 * findTransform stops the scene camera from moving, then attaches ClickButtons with press and
 * unpress animations to named children. Touch plays the press animation and a click sound, leave
 * plays the unpress animation, and tap performs the action. Return and Escape instantiate ZhuTiUI
 * and remove the garage car and this screen; garage opens GarageUI with camera flags set; go, when
 * LevelLock[1] is above zero, picks a scene name, clears the UIshowCT prefab references and loads
 * the Loading scene.
 */
using UnityEngine;
using System;

public class PolarUI : BaseUILogic {

   // button name
    private const string RETURN_GROUND = "returnground";
    private const string GARAGE_GROUND = "garageground";
    private const string DISPLAY_GROUND = "display";
    private const string GO_GROUND = "goground";

    public static PolarUI instance;

   // ClickButton
    public ClickButton returnButton;
    public ClickButton garageButton;
    public ClickButton goButton;

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);
        // Assumes SenceShowCamera.instance already exists; both flags are set each time this
        // screen is built.
        SenceShowCamera.instance.canMove = false;
        SenceShowCamera.instance.inXuanGuan = true;

        // Children are matched by lower-cased name, so names must equal these constants ignoring
        // case.
        foreach(Transform t in GetComponentsInChildren<Transform>())
        {
             if(t.name.ToLower().Equals(RETURN_GROUND))
             {
                 returnButton = t.gameObject.AddComponent<ClickButton>();
                 returnButton.sign = UiNumber.POLAR_RETURN;
                 commonButtonSet(returnButton);
             }
             if(t.name.ToLower().Equals(GARAGE_GROUND))
             {
                 garageButton = t.gameObject.AddComponent<ClickButton>();
                 garageButton.sign = UiNumber.POLAR_GARAGE;
                 commonButtonSet(garageButton);
             }
             if(t.name.ToLower().Equals(GO_GROUND))
             {
                 goButton = t.gameObject.AddComponent<ClickButton>();
                 goButton.sign = UiNumber.POLAR_GO;
                 commonButtonSet(goButton);
             }
             if(t.name.ToLower().Equals(DISPLAY_GROUND))
             {
                 t.gameObject.AddComponent<CarMessageDisplay>();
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
        switch(obj.sign)
        {
                 // return 
            case UiNumber.POLAR_RETURN:
                       // The guard keeps a repeated touch from restarting a press animation that
                       // is still playing.
                       if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                       {
                           obj.animation.Play(obj.pressAnimationStr);
                       }
                       Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                       break;
                 // garage
            case UiNumber.POLAR_GARAGE:
                       if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                       {
                           obj.animation.Play(obj.pressAnimationStr);
                       }
                       Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                       break;
                 // go
             case UiNumber.POLAR_GO:
                       if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                       {
                           obj.animation.Play(obj.pressAnimationStr);
                       }
                       Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                       break;
        }
        // Returns true for every sign, including ones matching no case.
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        switch(obj.sign)
        {
                // return
            case UiNumber.POLAR_RETURN:
                      // Same guard as on touch, for the unpress animation.
                      if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
                      {
                          obj.animation.Play(obj.unPressAnimationStr);
                      }
                      break;
                // garage
            case UiNumber.POLAR_GARAGE:
                      if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
                      {
                          obj.animation.Play(obj.unPressAnimationStr);
                      }
                      break;
                // go    
            case UiNumber.POLAR_GO:
                      if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
                      {
                          obj.animation.Play(obj.unPressAnimationStr);
                      }
                      break;
        }
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch(obj.sign)
        {
                // return
            case UiNumber.POLAR_RETURN:
                    // The new screen is created before this one is destroyed; Destroy is deferred
                    // to the end of the frame, so the rest of the case still runs.
                    GameObject tempZt =  Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                    // Unity's overloaded check is false both when no GarageCar exists and when it
                    // was already destroyed.
                    if(GarageCar.instance)
                    {
                        Destroy(GarageCar.instance.gameObject);
                    }
                    Destroy(gameObject);
                
                    break;
                // garage
            case UiNumber.POLAR_GARAGE:
                    GameObject tempGarage =  Instantiate(UIshowCT.instance.GarageUI) as GameObject;
                    // Both garage flags are written together, clearing zhutiGarage while setting
                    // guanqiaGarage, and this screen fixes GuanQiaNum at 2.
                    SenceShowCamera.instance.zhutiGarage = false;
                    SenceShowCamera.instance.guanqiaGarage = true;
                    SenceShowCamera.instance.GuanQiaNum = 2;
                    if(GarageCar.instance)
                    {
                        Destroy(GarageCar.instance.gameObject);
                    }
                    Destroy(gameObject);
                    break;
              // go  
            case UiNumber.POLAR_GO:
                    // With LevelLock[1] at zero or below, go does nothing beyond the touch sound
                    // and animation.
                    if(PlayData.LevelLock[1] > 0)
                    {
                        // JiDiSenceY replaces JiDiSence only when GlobalDefine.PhoneLevel is
                        // exactly -1; any other value, such as 0 or 1, keeps JiDiSence.
                        PlayData.GameSence = "JiDiSence";
                        if(GlobalDefine.PhoneLevel == -1)
                        {
                            PlayData.GameSence = "JiDiSenceY";
                        }
                        // PolarUI is saved into PlayData.GameUI before UIshowCT.PolarUI is nulled
                        // below; swapping the order would store null.
                        PlayData.GameUI = UIshowCT.instance.PolarUI;
                        // Clears slots 0 to 10 of myCar, so the array must hold at least 11
                        // entries or this throws.
                        for(int i = 0; i < 11; i++)
                        {
                            CarShowCT.instance.myCar[i] = null;
                        }

                        // Dropping these references lets Resources.UnloadUnusedAssets free prefabs
                        // referenced nowhere else; the PolarUI prefab stays alive through
                        // PlayData.GameUI, and any later Instantiate of these fields gets null
                        // until they are reassigned.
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

	void Update () {
        // Android back button
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GameObject tempZhuTi =  Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
            if(GarageCar.instance)
            {
                Destroy(GarageCar.instance.gameObject);
            }
            Destroy(gameObject);    
        }
	
	}
}

/*
 * Runs the reward pop-up. Setup wires a garage button and a later button and fills the reward
 * label. When a WheelUI is present, it takes the car name from the wheel and destroys the wheel
 * and the reward window. Setup also sums seven PlayData counters and calls saveCaiDanCar(0) once
 * the sum is 7. The garage button opens the garage in place on the play level; from any other
 * level it clears run flags and prefab references and reloads through the Loading scene. Later and
 * Escape clear flags and close the pop-up.
 */
using UnityEngine;
using System;

public class DailyRewardTwoUI : BaseUILogic
{
    public ClickButton garageButton;
    public ClickButton laterButton;
    public GUIText RewardWord;
    public static DailyRewardTwoUI instance;
    private const string GARAGE_GROUND = "garageground";
    private const string LATER_GROUND = "laterground";
    private const string REWARD_WORD = "rewardwords";

	void Start () {
        init();
	}

    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.name.ToLower().Equals(GARAGE_GROUND))
            {
                garageButton = child.gameObject.AddComponent<ClickButton>();
                garageButton.sign = UiNumber.REWARDTWO_GARAGE;
                commonButtonSet(garageButton);
            }
            if (child.name.ToLower().Equals(LATER_GROUND))
            {
                laterButton = child.gameObject.AddComponent<ClickButton>();
                laterButton.sign = UiNumber.REWARDTWO_LATER;
                commonButtonSet(laterButton);
            }
            if (child.name.ToLower().Equals(REWARD_WORD))
            {
                // Setup needs a child named rewardwords with a GUIText; otherwise RewardWord stays
                // null when its text is set below.
                RewardWord = child.GetComponent<GUIText>();
            }
        }
        RewardWord.text = PlayData.RewardName;//顯示獎勵文字
        // A WheelUI instance means the wheel produced the reward. Its stored name replaces
        // RewardName and is then emptied so it is not reused. The wheel is destroyed, and any
        // reward window loses touch and is destroyed too.
        if (WheelUI.instance)
        {
            RewardWord.text = WheelUI.instance.RewardWord;//顯示獎勵車名
            WheelUI.instance.RewardWord = string.Empty;
            Destroy(WheelUI.instance.gameObject);
            if(RewardWindowUI.instance)
            {
                RewardWindowUI.instance.canTouch = false;
                Destroy(RewardWindowUI.instance.gameObject);
            }
        }

        // Sum of seven counters; for example, six at 1 and one at 0 gives 6 and nothing happens.
        // At exactly 7, the unlock event is sent only while car 0's CarLocked is 0, but
        // saveCaiDanCar(0) runs every time.
        int luckyDogall = PlayData.luckyDog + PlayData.luckyGod + PlayData.appreciation + PlayData.challenger + PlayData.winterfall + PlayData.peace + PlayData.graduation;

        if (luckyDogall == 7)
        {
            if (PlayData.myCarData[0].CarLocked == 0)
            {
                Platform.carUnlockFlurrySend();
            }
            PlayData.saveCaiDanCar(0);
        }
    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.REWARDTWO_GARAGE:
                break;
            case UiNumber.REWARDTWO_LATER:
                break;
        }
        // Every press plays the click sound; the switch cases add nothing.
        Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.REWARDTWO_GARAGE:
                break;
            case UiNumber.REWARDTWO_LATER:
                break;
        }
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.REWARDTWO_GARAGE:
                // On the play level the garage is opened over the current scene, and the home
                // panel is removed first.
                if (Application.loadedLevel == ApplicationLevel.PLAY_SENCE)
                {
                    if (ShouYeUI.instance)
                    {
                        Destroy(ShouYeUI.instance.gameObject);
                    }
                    GameObject _garageUI = Instantiate(UIshowCT.instance.GarageUI) as GameObject;
                    // When isFirstBuy is 1 and a car other than 0 is on show, the selection goes
                    // back to car 0 and the displayed model is replaced by that prefab.
                    if (PlayData.CarNumber != 0 && PlayData.isFirstBuy == 1)
                    {
                        PlayData.CarNumber = 0;                    
                        Destroy(SenceShowCamera.instance.myCar);
                        SenceShowCamera.instance.myCar = Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;                     
                    }
                    Destroy(gameObject);                    
                }
                else
                {
                    // From any other level the run flags are cleared and the next scene is set to
                    // Play with the garage as its UI.
                    CarData.isFeiLun = false;
                    CarData.isTiaoZhengEnd = false;
                    CarData.isPause = false;
                    CarData.FinishedGame = false;
                    CarData.isFinished = false;
                    CarData.notMove = false;
                    PlayData.GameSence = "Play";
                    PlayData.GameUI = UIshowCT.instance.GarageUI;
                    // Example: at loadedLevel SENCE_BASE with GuanQiaNumber 1 the value is 0*16+1
                    // = 1 and isRate is set; at SENCE_BASE+1 with stage 1 it is 17, so only that
                    // first combination sets it.
                    if ((Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber == 1)
                    {
                        PlayData.isRate = true;
                    }
                    // The car slots, level prefabs and UI prefab fields are nulled before
                    // Resources.UnloadUnusedAssets, because assets still referenced from scripts
                    // are not unloaded.
                    for (int i = 0; i < 11; i++)
                    {
                        CarShowCT.instance.myCar[i] = null;
                    }
                    for (int i = 0; i < 16; i++)
                    {
                        Control.instance.LevelPrefab[i] = null;
                    }
                    UIshowCT.instance.DailyRewardTwo = null;
                    UIshowCT.instance.LoseUI = null;
                    UIshowCT.instance.MapUI = null;
                    UIshowCT.instance.MapViewUI = null;
                    UIshowCT.instance.PauseUI = null;
                    UIshowCT.instance.PlayDisplayUI = null;
                    UIshowCT.instance.PlayUI = null;
                    UIshowCT.instance.ResultUI = null;
                    UIshowCT.instance.RateUI = null;
                    UIshowCT.instance.SheZhiUI = null;
                    UIshowCT.instance.StoreMoneyUI = null;
                    UIshowCT.instance.TCUI = null;
                    Resources.UnloadUnusedAssets();
                    Application.LoadLevel("Loading");
                    if(PlayData.isFirstBuy == 1)
                    {
                        PlayData.CarNumber = 0;
                    }
                }
                break;
            case UiNumber.REWARDTWO_LATER:
                // Later clears canTouch on the home and result panels when they exist, resets the
                // finish flags, and sets isSkip only outside the play level.
                if (ShouYeUI.instance)
                {
                    ShouYeUI.instance.canTouch = false;
                }
                if(GamingResultUI.instance)
                {
                    GamingResultUI.instance.canTouch = false;
                }
                CarData.FinishedGame = false;
                CarData.isFeiLun = false;
                CarData.notMove = false;
                if(Application.loadedLevel != ApplicationLevel.PLAY_SENCE)
                {
                    CarData.isSkip = true;
                }                        
                Platform.hideFreatureView();
                Destroy(gameObject);
                break;
        }
    }

    public override void commonDragButton(BaseButton obj)
    {
    }

    void Update()
    {
        // Escape repeats the Later path step for step, so any change to one should be made to the
        // other.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            if (ShouYeUI.instance)
            {
                ShouYeUI.instance.canTouch = false;
            }
            if (GamingResultUI.instance)
            {
                GamingResultUI.instance.canTouch = false;
            }
            CarData.FinishedGame = false;
            CarData.isFeiLun = false;
            CarData.notMove = false;
            if (Application.loadedLevel != ApplicationLevel.PLAY_SENCE)
            {
                CarData.isSkip = true;
            }   
            Platform.hideFreatureView();
            Destroy(gameObject);  
        }
    }
}

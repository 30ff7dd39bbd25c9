/*
 * Shows the prize won on the WheelUI wheel. findTransform marks the wheel's window as open,
 * gathers six reward children into slots that line up with rewardWord, hides every slot except
 * WheelUI.RewardType and writes the matching caption. OK clears the flag and destroys wheel and
 * window; play again charges 200 money and resets the wheel for a new spin, or opens the money
 * store when funds are short. While canTouch is true, touch and Escape are ignored.
 */
using UnityEngine;
using System;

public class RewardWindowUI : BaseUILogic {

    // button name
    private const string OK_GROUND = "okground";
    private const string AGAIN_GROUND = "playagainground";
    private const string LITTLE_COIN = "rewardlittlecoin";
    private const string MUCH_COIN = "rewardmuchcoin";
    private const string LITTLE_MONEY = "rewardlittlemoney";
    private const string MUCH_MONEY = "rewardmuchmoney";
    private const string MAP = "rewardmap";
    private const string LINGJIAN = "rewardlingjian";
    private const string WORD = "rewardword";
    /// <summary>
    /// Indexed by RewardType, in the same order as the Reward slots: 0 little coin, 1 lingjian, 2
    /// much money, 3 map, 4 much coin, 5 little money.
    /// </summary>
    private string[] rewardWord = new string[] {"2000 Gold","a Mystery Unit","500 Cash","a Map","5000 Gold","200 Cash"};
    
    public static RewardWindowUI instance; 

    // ClickButton
    public ClickButton okButton;
    public ClickButton againButton;

    /// <summary>
    /// True means input is blocked: the touch handler returns false and Escape is ignored.
    /// </summary>
    public bool canTouch = false;

	Transform[] Reward = new Transform[6];
    GUIText RewardWord;
    void Start () {
        init();
    }

    public override void findTransform()
    {
        instance = this;
        // Set first so WheelUI sees the window as open; OK, play again and Escape clear it.
        WheelUI.instance.rewardWindow = true;
        gameObject.SetActiveRecursively(true);

        foreach(Transform t in GetComponentsInChildren<Transform>())
        {
            if(t.name.ToLower().Equals(OK_GROUND))
            {
                okButton = t.gameObject.AddComponent<ClickButton>();
                okButton.sign = UiNumber.REWARD_OK;
                commonButtonSet(okButton);

            }
            if(t.name.ToLower().Equals(AGAIN_GROUND))
            {
                againButton = t.gameObject.AddComponent<ClickButton>();
                againButton.sign = UiNumber.REWARD_AGAIN;
                commonButtonSet(againButton);
            }
            if(t.name.ToLower().Equals(LITTLE_COIN))
            {
                Reward[0] = t;
            }
            if(t.name.ToLower().Equals(LINGJIAN))
            {
                Reward[1] = t;
            }
            if(t.name.ToLower().Equals(MUCH_MONEY))
            {
                Reward[2] = t;
            }
            if(t.name.ToLower().Equals(MAP))
            {
                Reward[3] = t;
            }
            if(t.name.ToLower().Equals(MUCH_COIN))
            {
                Reward[4] = t;
            }
            if(t.name.ToLower().Equals(LITTLE_MONEY))
            {
                Reward[5] = t;
            }
            if(t.name.ToLower().Equals(WORD))
            {
                RewardWord = t.GetComponent<GUIText>();
                // RewardType must lie in 0 to 5, or the lookup throws.
                RewardWord.text = rewardWord[WheelUI.instance.RewardType];
            }
        }
        // Every slot except RewardType is deactivated, e.g. RewardType 3 leaves only the map
        // reward visible.
        for(int i = 0; i < 6; i ++)
            {
                if(WheelUI.instance.RewardType != i)
                {
                    Reward[i].gameObject.SetActiveRecursively(false);
                }
            }
        // A non-empty WheelUI.RewardWord opens DailyRewardTwo on top and blocks input here.
        if(WheelUI.instance.RewardWord != string.Empty)
        {
            canTouch = true;
            GameObject tempRe =  Instantiate(UIshowCT.instance.DailyRewardTwo) as GameObject;
        }
        
    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
        commonCubeButtonAnimationSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        if(canTouch)
        {
            // While blocked, returns false with no animation or sound.
            return false;
        }
        switch(obj.sign)
        {
                 // ok 
            case UiNumber.REWARD_OK:
                       if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                       {
                           obj.animation.Play(obj.pressAnimationStr);
                       }
                       Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                       break;
                 // play again
            case UiNumber.REWARD_AGAIN:
                       if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                       {
                           obj.animation.Play(obj.pressAnimationStr);
                       }
                       Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                       break;
             
        }
        // Returns true for any sign when not blocked.
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        switch(obj.sign)
        {
                // ok
            case UiNumber.REWARD_OK:
                      if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
                      {
                          obj.animation.Play(obj.unPressAnimationStr);
                      }
                      break;
                // play again
            case UiNumber.REWARD_AGAIN:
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
                // ok
            case UiNumber.REWARD_OK:
                    // Also sets ShouYeUI.canTouch, so ShouYeUI.instance must exist.
                    WheelUI.instance.rewardWindow = false;
                    ShouYeUI.instance.canTouch = false;
                    Destroy(WheelUI.instance.gameObject);
                    Destroy(gameObject);
                    break;
                // play again 
            case UiNumber.REWARD_AGAIN:
                    WheelUI.instance.rewardWindow = false;
                    // With 250 money the spin leaves 50 and saves; with 150 it opens StoreMoneyUI
                    // and destroys the wheel instead.
                    if(PlayData.myMoney >= 200)
                    {
                        PlayData.myMoney -= 200;
                        PlayData.saveMoney();
                        Platform.luckyPurchaseFlurrySend();
                        // The wheel returns to its stored start angle before a new random total
                        // angle is drawn.
                        WheelUI.instance.ZhuanPan.transform.eulerAngles = WheelUI.instance.ZhuanPanOldAngle ;
                        WheelUI.instance.AllAngle = WheelUI.instance.RandomAngle();
                        WheelUI.instance.tempAngle = WheelUI.instance.AllAngle;
                        WheelUI.instance.tempTime = 2f;
                        // Speeds are per frame and depend on the current deltaTime: at 0.02,
                        // RotateSpeed is (AllAngle - 375) / 150, so AllAngle 1875 gives 10,
                        // SpeedDown1 is (10 - 5) / 100 = 0.05 and SpeedDown2 is 5 / 50 = 0.1.
                        WheelUI.instance.RotateSpeed = (WheelUI.instance.AllAngle - 2.5f / Time.deltaTime - 5f / Time.deltaTime ) / ( 3 / Time.deltaTime) ;
                        WheelUI.instance.SpeedDown1 = (WheelUI.instance.RotateSpeed - 5f) / ( 2 / Time.deltaTime) ;
                        WheelUI.instance.SpeedDown2 = 5f / (1 / Time.deltaTime) ;
                    }
                    else
                    {
                        GameObject tempCZ = Instantiate(UIshowCT.instance.StoreMoneyUI) as GameObject;
                        Destroy(WheelUI.instance.gameObject);
                    }
                    // The window closes in both branches; the wheel survives only when payment
                    // succeeded.
                    Destroy(gameObject);
                    break;

        }
        
    }
    
    public override void commonDragButton(BaseButton obj)
    {
       
    }

	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape is ignored while blocked; otherwise it behaves like OK.
            if(canTouch)
            {
                return;
            }
            WheelUI.instance.rewardWindow = false;
            ShouYeUI.instance.canTouch = false;
            Destroy(WheelUI.instance.gameObject);
            Destroy(gameObject);
        }
	}

}

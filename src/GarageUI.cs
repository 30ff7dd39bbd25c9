/*
 * Runs the garage screen. It turns named children into buttons, shows the player's coin and money
 * totals, and lets the player browse cars 0 to 10, buy them with coins or money at prices from the
 * Resources table "CarData/buycar", and leave. PlayData.CarNumber is the car being browsed and
 * shown, while nowCarNumber is the car the player has committed to. Leaving through OK, Return or
 * Escape copies nowCarNumber back into CarNumber, rebuilds the shown model if they differ, reopens
 * the screen recorded on SenceShowCamera and saves. Purchases raise PlayData.UpdateData so that
 * Update redraws the totals.
 */
using UnityEngine;

/// 车库界面的UI的按钮逻辑处理
/// 应用对象： bar
/// 功能描述：  1、点击金币和美元按钮，弹出相应的充值界面
///             2、点击商店界面的按钮处理

public class GarageUI : BaseUILogic
{   
    // 类成员
    public static GarageUI instance;
	
	// 对象成员
    public ClickButton coinButton;
    public ClickButton moneyButton;
    public ClickButton okButton;
    public ClickButton selectedButton;
    public ClickButton upgradeButton;
    public ClickButton xuanliftButton;
    public ClickButton xuanrightButton;
    public ClickButton returnButton;

    Transform SelectedCoin;
    Transform SelectedMoney;
    GUIText SelectedWords;
    GUIText Coin;
    GUIText Money;
    GUIText SaleWord;

   
   
    /// <summary>
    /// Only showRate sets this flag; once it is true, commonTouchButton refuses every button for
    /// the rest of this screen's life.
    /// </summary>
    public bool canTouch = false;
    private bool hasSelected;
    /// <summary>
    /// The index of the car the player has committed to. CarNumber may move away from it while
    /// browsing, and every exit path copies it back into CarNumber.
    /// </summary>
    int nowCarNumber;
    /// <summary>
    /// One entry per car index, filled in findTransform. Each entry splits by
    /// GlobalDefine.Data_Little_Symbol into [0] currency ("gold" or "cash"), [1] normal price and
    /// [2] sale price.
    /// </summary>
    string[] carUpdateData;
	
	// 参数成员
    private const string COIN_GROUND = "coinkuang";
    private const string MONEY_GROUND = "moneykuang";
    private const string OK_GROUND = "okground";
    private const string UPGRADE_GROUND = "upgradeground";
    private const string XUANLIFT_GROUND = "xuanlift";
    private const string XUANRIGHT_GROUND = "xuanright";
    private const string COIN = "coindisplay";
    private const string MONEY = "moneydisplay";
    private const string RETURN = "return";
    private const string SELECTED_GROUND = "selectedground";
    private const string SELECTED_COIN = "selectedcoin";
    private const string SELECTED_MONEY = "selectedmoney";
    private const string SELECTED_WORDS = "selectedwords";
    private const string SALE_WORDS = "selectedsalewords";

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        instance = this;

        // The hierarchy is activated first because GetComponentsInChildren without arguments
        // returns only active objects, and every named child below must be found.
        gameObject.SetActiveRecursively(true);
        // The camera's canMove and inXuanGuan flags are set on entry; nothing in this class sets
        // them back.
        SenceShowCamera.instance.canMove = false;
        SenceShowCamera.instance.inXuanGuan = true;
        
        // nowCarNumber starts at the saved CarNumber but falls back to beforeNumber when that
        // car's CarLocked is 0, the value selectUpdate treats as not bought. Example: saved
        // CarNumber 4 with CarLocked 0 and beforeNumber 2 gives nowCarNumber 2, while CarNumber
        // stays 4, so car 4 is still shown with its price and leaving returns to car 2.
        nowCarNumber = PlayData.CarNumber;

        // 当玩家上一次选择的车辆没买的时候显示玩家以前已经买了的车
        if (PlayData.myCarData[nowCarNumber].CarLocked == 0)
        {
            nowCarNumber = PlayData.beforeNumber;
        }

        // Names are lowercased before comparing, so matching ignores case. The texts, selected
        // icons, sale label and both arrows must all be present, because later code uses them
        // without null checks.
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.name.ToLower().Equals(COIN_GROUND))
            {
                coinButton = child.gameObject.AddComponent<ClickButton>();
                coinButton.sign = UiNumber.GARAGE_COIN;
                commonButtonSet(coinButton);
            }

            if (child.name.ToLower().Equals(MONEY_GROUND))
            {
                moneyButton = child.gameObject.AddComponent<ClickButton>();
                moneyButton.sign = UiNumber.GARAGE_MONEY;
                commonButtonSet(moneyButton);
            }

            if (child.name.ToLower().Equals(OK_GROUND))
            {
                okButton = child.gameObject.AddComponent<ClickButton>();
                okButton.sign = UiNumber.GARAGE_OK;
                commonButtonSet(okButton);
            }

            if (child.name.ToLower().Equals(SELECTED_GROUND))
            {
                selectedButton = child.gameObject.AddComponent<ClickButton>();
                selectedButton.sign = UiNumber.GARAGE_SELECTED;
                commonButtonSet(selectedButton);
            }

            if (child.name.ToLower().Equals(UPGRADE_GROUND))
            {
                upgradeButton = child.gameObject.AddComponent<ClickButton>();
                upgradeButton.sign = UiNumber.GARAGE_UPGRADE;
                commonButtonSet(upgradeButton);
            }

            if (child.name.ToLower().Equals(XUANLIFT_GROUND))
            {
                xuanliftButton = child.gameObject.AddComponent<ClickButton>();
                xuanliftButton.sign = UiNumber.GARAGE_XUANLIFT;
                commonButtonSet(xuanliftButton);
            }

            if (child.name.ToLower().Equals(XUANRIGHT_GROUND))
            {
                xuanrightButton = child.gameObject.AddComponent<ClickButton>();
                xuanrightButton.sign = UiNumber.GARAGE_XUANRIGHT;
                commonButtonSet(xuanrightButton);
            }

            if (child.name.ToLower().Equals(COIN))
            { 
                Coin = child.GetComponent<GUIText>();
            }

            if (child.name.ToLower().Equals(MONEY))
            {
                Money = child.GetComponent<GUIText>();
            }

            if (child.name.ToLower().Equals(RETURN))
            {

                returnButton = child.gameObject.AddComponent<ClickButton>();
                returnButton.sign =  UiNumber.GARAGE_RETURN;
                commonButtonSet(returnButton);
            }

            if (child.name.ToLower().Equals(SELECTED_COIN))
            {
                SelectedCoin = child;
                
            }

            if (child.name.ToLower().Equals(SELECTED_MONEY))
            {
                SelectedMoney = child;
                
            }

            if (child.name.ToLower().Equals(SELECTED_WORDS))
            {
                SelectedWords = child.GetComponent<GUIText>();

            }
            if (child.name.ToLower().Equals(SALE_WORDS))
            {
                SaleWord = child.GetComponent<GUIText>();
                // The sale label starts hidden; selectUpdate decides for each car whether to show
                // it.
                SaleWord.enabled =  false;

            }
        }

        Platform.hideFreatureView();

        // Totals are drawn once here; after that Update redraws them whenever PlayData.UpdateData
        // is raised.
        Coin.text = PlayData.myCoin.ToString();
        Money.text = PlayData.myMoney.ToString();
        
        TextAsset CarUpdateData = Resources.Load("CarData/buycar") as TextAsset;
        string CarUpdatePrice = CarUpdateData.text;
        // The table must already be split before selectUpdate runs, because selectUpdate indexes
        // carUpdateData by CarNumber for any car that is not bought.
        carUpdateData = CarUpdatePrice.Split(GlobalDefine.Data_Large_Symbol);
        selectUpdate();
        // Both arrows are re-enabled and then hidden at the ends of the range: the left one at car
        // 0 and the right one at car 10. The arrow taps keep the same bounds.
        xuanrightButton.gameObject.SetActiveRecursively(true);
        xuanliftButton.gameObject.SetActiveRecursively(true);
        
        if (PlayData.CarNumber == 0)
        {
            xuanliftButton.gameObject.SetActiveRecursively(false);
        }
        if (PlayData.CarNumber == 10)
        {
            xuanrightButton.gameObject.SetActiveRecursively(false);
        }

        // When isFirstBuy is 0, TCStoreUI is opened over the garage. The upgrade tap later
        // switches its TCupgrade and TCupdir children.
        if (PlayData.isFirstBuy == 0)
        {
            GameObject TCstore = GameObject.Instantiate(UIshowCT.instance.TCStoreUI) as GameObject;
        }
    }
    /// <summary>
    /// canTouch is set before RateUI is created, so garage buttons stop reacting while the rate
    /// screen is up.
    /// </summary>
    public void showRate()
    { 
        canTouch = true;
        GameObject rate = GameObject.Instantiate(UIshowCT.instance.RateUI) as GameObject;
     }

    /// <summary>
    /// Runs the base class's delegate and cube-animation setup on the button; findTransform calls
    /// it once for each button it creates.
    /// </summary>
    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);

        commonCubeButtonAnimationSet(clickButton);
    }

    /// <summary>
    /// Returns false with no animation or sound when canTouch is set. While isFirstBuy is 0 it also
    /// returns false for every sign except GARAGE_UPGRADE, which is therefore the only button here
    /// that still reacts then. Otherwise it plays the press animation unless that animation is
    /// already playing, plays the button sound and returns true.
    /// </summary>
    public override bool commonTouchButton(BaseButton obj)
    {
        if (canTouch)
        { 
            return false;
        }
        switch (obj.sign)
        {
            case UiNumber.GARAGE_COIN:
                if (PlayData.isFirstBuy == 0)
                {
                    return false;
                }
                
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }

                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;

            case UiNumber.GARAGE_MONEY:
                if (PlayData.isFirstBuy == 0)
                {
                    return false;
                }
                
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }

                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;

            case UiNumber.GARAGE_OK:
                if (PlayData.isFirstBuy == 0)
                {
                    return false;
                }
                
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }

                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;

            case UiNumber.GARAGE_SELECTED:
                if (PlayData.isFirstBuy == 0)
                {
                    return false;
                }
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }

                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;

            case UiNumber.GARAGE_UPGRADE:
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }

                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;

            case UiNumber.GARAGE_XUANLIFT:
                 if (PlayData.isFirstBuy == 0)
                {
                    return false;
                }

                // The left arrow uses the back press animation, paired with
                // backUnPressAnimationStr in commonLeaveButton.
                if (!obj.animation.IsPlaying(obj.backPressAnimationStr))
                {
                obj.animation.Play(obj.backPressAnimationStr);
                }

                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;

            case UiNumber.GARAGE_XUANRIGHT:
                 if (PlayData.isFirstBuy == 0)
                {
                    return false;
                }
                
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }

                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;

            case UiNumber.GARAGE_RETURN:
                if (PlayData.isFirstBuy == 0)
                {
                    return false;
                }
                
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }

                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
        }

        return true;
    }

    /// <summary>
    /// Releases are not gated by canTouch or isFirstBuy, so the un-press animation plays for any
    /// sign that reaches this method.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.GARAGE_COIN:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;

            case UiNumber.GARAGE_MONEY:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;

            case UiNumber.GARAGE_OK:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;

            case UiNumber.GARAGE_SELECTED:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;

            case UiNumber.GARAGE_UPGRADE:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;

            case UiNumber.GARAGE_XUANLIFT:
                if (!obj.animation.IsPlaying(obj.backUnPressAnimationStr))
                {
                    obj.animation.Play(obj.backUnPressAnimationStr);
                }
                break;

            case UiNumber.GARAGE_XUANRIGHT:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;

            case UiNumber.GARAGE_RETURN:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
        }
    }

    /// <summary>
    /// Taps are dispatched by sign; unlike commonTouchButton, this method itself checks neither
    /// canTouch nor isFirstBuy.
    /// </summary>
    public override void commonTapButton(BaseButton obj)
    {
        
        switch (obj.sign)
        {
            case UiNumber.GARAGE_COIN:
                // The store opens on top of the garage; this object stays alive.
                GameObject StoreCoin = GameObject.Instantiate(UIshowCT.instance.StoreCoinUI) as GameObject;
                break;

            case UiNumber.GARAGE_MONEY:
                GameObject StoreMoney = GameObject.Instantiate(UIshowCT.instance.StoreMoneyUI) as GameObject;
                break;

            case UiNumber.GARAGE_OK:
                // Example: nowCarNumber 2 while browsing car 5. beforeNumber is first set to 5;
                // since 5 differs from 2, the car 5 model is destroyed, CarNumber becomes 2, the
                // car 2 model is created and beforeNumber becomes 2.
                PlayData.beforeNumber = PlayData.CarNumber;
                
                if (PlayData.CarNumber != nowCarNumber)
                {
                    Destroy(SenceShowCamera.instance.myCar);
                    PlayData.CarNumber = nowCarNumber;
                    SenceShowCamera.instance.myCar = GameObject.Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;
                    PlayData.beforeNumber = PlayData.CarNumber;            
                }
                
                // The next screen is chosen from SenceShowCamera: zhutiGarage leads to ZhuTiUI,
                // guanqiaGarage leads to a level screen, and any other state leads to ZhuTiUI.
                if (SenceShowCamera.instance.zhutiGarage)
                {
                    GameObject menuUI = GameObject.Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                    Destroy(gameObject);
                }
                else if (SenceShowCamera.instance.guanqiaGarage)
                {
                    // GuanQiaNum values 1 to 4 open the Desert, Polar, Battle and Grass screens;
                    // any other value falls back to Desert.
                    if ( SenceShowCamera.instance.GuanQiaNum == 1)
                    {
                        GameObject desertUI = GameObject.Instantiate(UIshowCT.instance.DesertUI) as GameObject;
                    }
                    else if (SenceShowCamera.instance.GuanQiaNum == 2)
                    {
                        GameObject polarUI = GameObject.Instantiate(UIshowCT.instance.PolarUI) as GameObject;
                    }
                    else if(SenceShowCamera.instance.GuanQiaNum == 3)
                    {
                        GameObject battleUI = GameObject.Instantiate(UIshowCT.instance.BattleUI) as GameObject;
                    }
                    else if (SenceShowCamera.instance.GuanQiaNum == 4)
                    {
                        GameObject grassUI = GameObject.Instantiate(UIshowCT.instance.GrassUI) as GameObject;
                    }
                    else
                    { 
                        GameObject desertUI = GameObject.Instantiate(UIshowCT.instance.DesertUI) as GameObject;
                    }
                    Destroy(gameObject);
                }
                else
                {
                    GameObject menuUI = GameObject.Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                    Destroy(gameObject);
                }
                // Saving comes after CarNumber has been restored, so the stored value is the
                // committed car, not the last one browsed.
                PlayData.saveCarNumber();
                break;

            case UiNumber.GARAGE_SELECTED:
                
                // An owned car is selected without spending anything: it becomes nowCarNumber, so
                // leaving now keeps it.
                if (PlayData.myCarData[PlayData.CarNumber].CarLocked == 1)
                {
                    nowCarNumber = PlayData.CarNumber;
                    SelectedWords.text = "SELECTED";
                    SelectedCoin.gameObject.SetActiveRecursively(false);
                    SelectedMoney.gameObject.SetActiveRecursively(false);
                }
                else
                {
                    // Example: fields ["gold","800","0"] with myCoin 1000. Since 1000 >= 800,
                    // myCoin becomes 200 and the car becomes nowCarNumber. With myCoin 700, the
                    // coin store opens instead and nothing changes.
                    string[] carMyUpdate = carUpdateData[PlayData.CarNumber].Split(GlobalDefine.Data_Little_Symbol);
                 

                    if (carMyUpdate[0].Equals("gold"))
                    {
                        if (PlayData.myCoin >= float.Parse(carMyUpdate[1]))
                        {
                            PlayData.myCoin -= float.Parse(carMyUpdate[1]);
                            // After payment, saveCarLocked runs and the balance is saved. A
                            // purchase event "Car" plus the index is sent, and UpdateData is
                            // raised so Update redraws the totals on the next frame.
                            PlayData.saveCarLocked();
                            PlayData.saveCoin();
                            Platform.carBuyFlurrySend("Car" + PlayData.CarNumber.ToString());
                            PlayData.UpdateData = true;
                            SelectedWords.text = "SELECTED";
                            nowCarNumber = PlayData.CarNumber;
                            SelectedCoin.gameObject.SetActiveRecursively(false);
                            SelectedMoney.gameObject.SetActiveRecursively(false);
                        }
                        else
                        {
                            GameObject Store = GameObject.Instantiate(UIshowCT.instance.StoreCoinUI) as GameObject;
                        }
                    }
                    else if (carMyUpdate[0].Equals("cash"))
                    {
                        // 处理几个车的促销价格
                        if (PlayData.CarNumber != 0)
                        {
                            // The visible sale label decides the price. Example: fields
                            // ["cash","500","300"] with myMoney 400. With the label shown, 400 >=
                            // 300, so myMoney becomes 100 and the label is hidden. With it hidden,
                            // 400 < 500, so the money store opens.
                            if (SaleWord.enabled)
                            {
                                if (PlayData.myMoney >= float.Parse(carMyUpdate[2]))
                                {
                                    PlayData.myMoney -= float.Parse(carMyUpdate[2]);
                                    PlayData.saveCarLocked();
                                    PlayData.saveMoney();
                                    Platform.carBuyFlurrySend("Car" + PlayData.CarNumber.ToString());
                                    // This extra sale event is sent only when the sale price was
                                    // charged.
                                    Platform.salePurchaseFlurrySend();
                                    PlayData.UpdateData = true;
                                    SelectedWords.text = "SELECTED";
                                    nowCarNumber = PlayData.CarNumber;
                                    SelectedCoin.gameObject.SetActiveRecursively(false);
                                    SelectedMoney.gameObject.SetActiveRecursively(false);
                                    SaleWord.enabled = false;
                                }
                                else
                                {
                                    GameObject Store = GameObject.Instantiate(UIshowCT.instance.StoreMoneyUI) as GameObject;
                                }
                            }
                            else
                            {
                                if (PlayData.myMoney >= float.Parse(carMyUpdate[1]))
                                {
                                    PlayData.myMoney -= float.Parse(carMyUpdate[1]);
                                    PlayData.saveCarLocked();
                                    PlayData.saveMoney();
                                    Platform.carBuyFlurrySend("Car" + PlayData.CarNumber.ToString());
                                    PlayData.UpdateData = true;
                                    SelectedWords.text = "SELECTED";
                                    nowCarNumber = PlayData.CarNumber;
                                    SelectedCoin.gameObject.SetActiveRecursively(false);
                                    SelectedMoney.gameObject.SetActiveRecursively(false);
                                }
                                else
                                {
                                    GameObject Store = GameObject.Instantiate(UIshowCT.instance.StoreMoneyUI) as GameObject;
                                }
                            }
                        }
                    }
                }

                break;

            case UiNumber.GARAGE_UPGRADE:
                {
                    // Upgrading is allowed only for the browsed car when it is owned; otherwise
                    // the tap returns silently.
                    if (PlayData.myCarData[PlayData.CarNumber].CarLocked == 0)
                    {
                        return;
                    }

                    // Unlike OK and Return, CarNumber is not reset to nowCarNumber here, so the
                    // browsed car, which the check above shows is owned, stays current.
                    GameObject CarUpdateUI = GameObject.Instantiate(UIshowCT.instance.CarUpgradeUI) as GameObject;

                    //销毁自己
                    if (PlayData.isFirstBuy == 0)
                    {
                        // TCStoreUI.instance is used without a null check; findTransform opens
                        // TCStoreUI under the same isFirstBuy == 0 condition.
                        TCStoreUI.instance.TCupgrade.gameObject.SetActiveRecursively(false);
                        TCStoreUI.instance.TCupdir.gameObject.SetActiveRecursively(true);
                    }
                    Destroy(gameObject);
                }
                break;

            case UiNumber.GARAGE_XUANLIFT:
                // Stepping left from car 1 reaches car 0 and hides the left arrow, while the right
                // arrow is re-enabled. The old model is destroyed before the new one is created,
                // so the previous car does not remain on screen.
                if (PlayData.CarNumber > 0)
                {
                    xuanrightButton.gameObject.SetActiveRecursively(true);
                    Destroy(SenceShowCamera.instance.myCar);
                    PlayData.CarNumber -= 1;
                    CarMessageDisplay.instance.isUpdateMessage = true;
                    SenceShowCamera.instance.myCar = GameObject.Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;
                    selectUpdate();
                }
                if (PlayData.CarNumber == 0)
                {
                    xuanliftButton.gameObject.SetActiveRecursively(false);
                }
                break;

            case UiNumber.GARAGE_XUANRIGHT:
                // The right arrow mirrors the left one with an upper bound of 10, so
                // CarShowCT.instance.myCar and carUpdateData need entries for indices 0 to 10.
                if (PlayData.CarNumber < 10)
                {
                    xuanliftButton.gameObject.SetActiveRecursively(true);
                    Destroy(SenceShowCamera.instance.myCar);
                    PlayData.CarNumber += 1;
                    CarMessageDisplay.instance.isUpdateMessage = true;
                    SenceShowCamera.instance.myCar = GameObject.Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;
                    selectUpdate();
                }
                if (PlayData.CarNumber ==10)
                {
                    xuanrightButton.gameObject.SetActiveRecursively(false);
                }
                break;

            // Same path as OK: CarNumber is restored, the origin screen is reopened and the
            // committed car is saved.
            case UiNumber.GARAGE_RETURN:
                PlayData.beforeNumber = PlayData.CarNumber;
                
                if (PlayData.CarNumber != nowCarNumber)
                {
                    Destroy(SenceShowCamera.instance.myCar);
                    PlayData.CarNumber = nowCarNumber;
                    SenceShowCamera.instance.myCar = GameObject.Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;
                    PlayData.beforeNumber = PlayData.CarNumber;
                }

                if (SenceShowCamera.instance.zhutiGarage)
                {
                    GameObject menuUI = GameObject.Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                    Destroy(gameObject);
                }
                else if (SenceShowCamera.instance.guanqiaGarage)
                {
                    if (SenceShowCamera.instance.GuanQiaNum == 1)
                    {
                        GameObject desertUI = GameObject.Instantiate(UIshowCT.instance.DesertUI) as GameObject;
                    }
                    else if (SenceShowCamera.instance.GuanQiaNum == 2)
                    {
                        GameObject polarUI = GameObject.Instantiate(UIshowCT.instance.PolarUI) as GameObject;
                    }
                    else if(SenceShowCamera.instance.GuanQiaNum == 3)
                    {
                        GameObject battleUI = GameObject.Instantiate(UIshowCT.instance.BattleUI) as GameObject;
                    }
                    else if (SenceShowCamera.instance.GuanQiaNum == 4)
                    {
                        GameObject grassUI = GameObject.Instantiate(UIshowCT.instance.GrassUI) as GameObject;
                    }
                    else
                    {
                        GameObject desertUI = GameObject.Instantiate(UIshowCT.instance.DesertUI) as GameObject;
                    }
                    Destroy(gameObject);
                }
                else
                {
                    GameObject menuUI = GameObject.Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                    Destroy(gameObject);
                }
                PlayData.saveCarNumber();
                break;
        }
    }

    public override void commonDragButton(BaseButton obj)
    {
    }

    /// <summary>
    /// Refreshes the label, currency icons, FirstCarUI and sale label for PlayData.CarNumber. Owned
    /// cars show "SELECT", or "SELECTED" if they are nowCarNumber, and unowned cars show their
    /// price. It must run after carUpdateData is filled, and after every change of CarNumber.
    /// </summary>
    private void selectUpdate()
    {
        if (PlayData.myCarData[PlayData.CarNumber].CarLocked == 1)
        {
            SelectedWords.text = "SELECT";
            SelectedCoin.gameObject.SetActiveRecursively(false);
            SelectedMoney.gameObject.SetActiveRecursively(false);
            
            if (PlayData.CarNumber == nowCarNumber)
            { 
                 SelectedWords.text = "SELECTED";
            }
            // FirstCarUI is displayed only for car 0, whether that car is owned or not.
            if (PlayData.CarNumber == 0)
            {
                FirstCarUI.instance.DisplayUI();
            }
            else
                FirstCarUI.instance.CloseDisplay();
            SaleWord.enabled = false;
        }
        else
        {
            if (PlayData.CarNumber == 0)
            {
                FirstCarUI.instance.DisplayUI();
            }
            else
                FirstCarUI.instance.CloseDisplay();
            // For any car that is not bought, the entry needs a third field, since [2] is parsed
            // below even when no sale applies.
            string[] carMyUpdate = carUpdateData[PlayData.CarNumber].Split(GlobalDefine.Data_Little_Symbol);
            
            if (carMyUpdate[0].Equals("gold"))
            {
                SelectedWords.text = carMyUpdate[1];
                SelectedCoin.gameObject.SetActiveRecursively(true);
                SelectedMoney.gameObject.SetActiveRecursively(false);

            }
            else if (carMyUpdate[0].Equals("cash"))
            {
                // A cash-priced car 0 shows "LOCKED" with no price or icon, matching the SELECTED
                // tap, which does nothing for it.
                if (PlayData.CarNumber == 0)
                {
                    SelectedWords.text = "LOCKED";
                    SelectedCoin.gameObject.SetActiveRecursively(false);
                    SelectedMoney.gameObject.SetActiveRecursively(false);
                }
                else
                {
                SelectedWords.text = carMyUpdate[1];
                SelectedCoin.gameObject.SetActiveRecursively(false);
                SelectedMoney.gameObject.SetActiveRecursively(true);
                }
            }
            // saleType 0 puts car 3 on sale and saleType 1 puts car 5 on sale; the label shows the
            // sale price from [2]. It is hidden first, so it never stays on from the car shown before.
            SaleWord.enabled = false;
            if (PlayData.saleType == 0)
            {
                if (PlayData.CarNumber == 3)
                {
                    SaleWord.enabled = true;
                    SaleWord.text = "____ " + carMyUpdate[2]; 
                }
            }
            else if(PlayData.saleType == 1)
            {
                if (PlayData.CarNumber == 5)
                {
                    SaleWord.enabled = true;
                    SaleWord.text = "____" + carMyUpdate[2]; 
                }
            }

            // A sale price of 0 hides the label even for the sale car. The SELECTED tap then
            // charges [1], because it reads SaleWord.enabled.
            if (float.Parse(carMyUpdate[2]) == 0)
            {
                SaleWord.enabled = false;
            }
            
        }
    }


    void Update()
    {
        // UpdateData is a shared one-shot flag: purchases raise it, and this block redraws both
        // totals once and clears it.
        if (PlayData.UpdateData)
        {
            
            Coin.text = PlayData.myCoin.ToString();
            Money.text = PlayData.myMoney.ToString();
            PlayData.UpdateData = false;
        }

        // While isFirstBuy is 0 or a store is open (canTouch) the Escape key is ignored, the same as the buttons.
        if (PlayData.isFirstBuy == 0 || canTouch)
        {
            return;
        }
        
        // GetKeyUp fires on release. The body repeats the Return path: restore nowCarNumber,
        // reopen the origin screen and save CarNumber.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            PlayData.beforeNumber = PlayData.CarNumber;
            
            if (PlayData.CarNumber != nowCarNumber)
            {
                Destroy(SenceShowCamera.instance.myCar);
                PlayData.CarNumber = nowCarNumber;
                SenceShowCamera.instance.myCar = GameObject.Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;
                PlayData.beforeNumber = PlayData.CarNumber;
            }
            if (SenceShowCamera.instance.zhutiGarage)
            {
                GameObject menuUI = GameObject.Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                Destroy(gameObject);
            }
            else if (SenceShowCamera.instance.guanqiaGarage)
            {
                if (SenceShowCamera.instance.GuanQiaNum == 1)
                {
                    GameObject desertUI = GameObject.Instantiate(UIshowCT.instance.DesertUI) as GameObject;
                }
                else if (SenceShowCamera.instance.GuanQiaNum == 2)
                {
                    GameObject polarUI = GameObject.Instantiate(UIshowCT.instance.PolarUI) as GameObject;
                }
                else if(SenceShowCamera.instance.GuanQiaNum == 3)
                {
                    GameObject battleUI = GameObject.Instantiate(UIshowCT.instance.BattleUI) as GameObject;
                }
                else if (SenceShowCamera.instance.GuanQiaNum == 4)
                {
                    GameObject grassUI = GameObject.Instantiate(UIshowCT.instance.GrassUI) as GameObject;
                }
                else
                {
                    GameObject desertUI = GameObject.Instantiate(UIshowCT.instance.DesertUI) as GameObject;
                }
                Destroy(gameObject);
            }
            else
            {
                GameObject menuUI = GameObject.Instantiate(UIshowCT.instance.ZhuTiUI) as GameObject;
                Destroy(gameObject);
            }
            PlayData.saveCarNumber();
        }
    }
    
}

using UnityEngine;

/// <summary>
/// Lose screen that Control opens after a crash. Exit, garage and restart do what the result
/// screen's buttons do, map what the play screen's map button does.
/// </summary>
public class LoseUI : BaseUILogic
{
    public static LoseUI instance;
    private const string SALE_GROUND = "saleground";
    private const string MONEY_GROUND = "moneyground";
    private const string EXIT_GROUND = "exitground";
    private const string MAP_GROUND = "mapground";
    private const string GARAGE_GROUND = "garageground";
    private const string RESTART_GROUND = "restartground";

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);
        foreach (Transform childTransform in GetComponentsInChildren<Transform>())
        {
            string childName = childTransform.name.ToLower();
            if (childName.Equals(SALE_GROUND)) addButton(childTransform, UiNumber.LOSE_SALE);
            if (childName.Equals(MONEY_GROUND)) addButton(childTransform, UiNumber.LOSE_MONEY);
            if (childName.Equals(EXIT_GROUND)) addButton(childTransform, UiNumber.LOSE_EXIT);
            if (childName.Equals(MAP_GROUND)) addButton(childTransform, UiNumber.LOSE_MAP);
            if (childName.Equals(GARAGE_GROUND)) addButton(childTransform, UiNumber.LOSE_GARAGE);
            if (childName.Equals(RESTART_GROUND)) addButton(childTransform, UiNumber.LOSE_RESTART);
        }
    }

    private void addButton(Transform childTransform, int sign)
    {
        ClickButton clickButton = childTransform.gameObject.AddComponent<ClickButton>();
        clickButton.sign = sign;
        commonClickButtonDelegateSet(clickButton);
        commonCubeButtonAnimationSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        if (!obj.animation.IsPlaying(obj.pressAnimationStr))
        {
            obj.animation.Play(obj.pressAnimationStr);
        }
        Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
        {
            obj.animation.Play(obj.unPressAnimationStr);
        }
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.LOSE_RESTART:
                CarData.CarReset = true;
                CarData.FinishedGame = false;
                Destroy(gameObject);
                break;
            case UiNumber.LOSE_EXIT:
                backToMenu();
                break;
            case UiNumber.LOSE_GARAGE:
                PlayData.GameUI = UIshowCT.instance.GarageUI;
                backToMenu();
                break;
            case UiNumber.LOSE_SALE:
                // As the home screen's sale button: after the first purchase the garage opens on
                // the car on sale (saleType 0 is slot 3, 1 is slot 5).
                if (PlayData.isFirstBuy == 1)
                {
                    if (PlayData.saleType == 0)
                    {
                        PlayData.CarNumber = 3;
                    }
                    else if (PlayData.saleType == 1)
                    {
                        PlayData.CarNumber = 5;
                    }
                }
                PlayData.GameUI = UIshowCT.instance.GarageUI;
                backToMenu();
                break;
            case UiNumber.LOSE_MONEY:
                // The cash store opens this screen again when it closes while the car is wrecked.
                GameObject store = Instantiate(UIshowCT.instance.StoreMoneyUI) as GameObject;
                Destroy(gameObject);
                break;
            case UiNumber.LOSE_MAP:
                GamingClickUI.instance.commonTapButton(GamingClickUI.instance.mapButton);
                // With no map left the map prompt pauses the game over this screen; otherwise the
                // map view replaces it.
                if (!CarData.isPause)
                {
                    Destroy(gameObject);
                }
                break;
        }
        Platform.hideFreatureView();
    }

    public override void commonDragButton(BaseButton obj)
    {
    }

    /// <summary>
    /// Leaves the race for the menu scene through Loading, as the result screen's exit does.
    /// </summary>
    private void backToMenu()
    {
        CarData.isTiaoZhengEnd = false;
        CarData.isPause = false;
        CarData.FinishedGame = false;
        CarData.notMove = false;
        PlayData.GameSence = "Play";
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
    }
}

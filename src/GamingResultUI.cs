/*
 * Runs the end-of-level result screen. findTransform loads this level's row from the
 * CarData/resultward text asset, picks the level type, and binds buttons and text fields by child
 * name. resultCount grades the finished run into isWin and resultLevel, saves unlock progress and
 * fills in the result texts. When CarData.isResultTime is raised, Update starts an Invoke chain:
 * TimeShow, then CoinShow, then PaiFlyIn. That chain shows the time, pays and saves coins and
 * grade, shows the FinalPai camera, and may open a one-time popup. The buttons leave for Loading,
 * advance, restart or go to the garage.
 */
using UnityEngine;

public class GamingResultUI : BaseUILogic
{
    public static GamingResultUI instance;
    /// <summary>
    /// Holds the name of the PaiFlyIn method, and CoinShow passes it to Invoke. Renaming that
    /// method breaks the chain without a compile error.
    /// </summary>
    private const string ANIMATION_PAI = "PaiFlyIn";
    private const string CAMERAGROUND = "camera";
    private const string FINALPAI = "finalpai";
    private const string FINALTIME = "finaltime";
    private const string FINALCOIN = "finalcoin";
    private const string EXIT_GROUND = "resultexitground";
    private const string RESTART_GROUND = "resultrestartground";
    private const string NEXT_GROUND = "nextground";
    private const string GARAGE_GROUND = "garageground";
    private const string RESULT_WIN = "jiesuan_win";
    private const string NEXT = "next";
    private const string NEXT_TIME = "nexttime";
    private const string NEXT_TIME_WORD = "nexttimeword";
    private const string UNLOCKED = "unlocked";
    public ClickButton exitButton;
    public ClickButton restartButton;
    public ClickButton nextButton;
    public ClickButton garageButton;
    public GUIText AllTime;
    public GUIText AllCoin;
    public GUIText WinWord;
    public GUIText NextWord;
    public GameObject FinalPai;
    private Camera PaiFly;
    private Transform Next;
    private Transform NextTime;
    public GUIText Unlocked;
    /// <summary>
    /// True when this win does not beat the grade already stored. CoinShow then pays reduced coins
    /// and saves nothing new.
    /// </summary>
    public bool isSecond = false;
    /// <summary>
    /// The grade, from 0 to 2. It indexes PaiURL and the reward fields of resultData.
    /// </summary>
    public int resultLevel = 0;
    public bool isWin = false;
    public bool noStar = false;
    public bool noHuoWu = false;
    /// <summary>
    /// 0 means graded by time against resultData. 1 means graded by CarData.huowuNumber. 2 means
    /// graded by CarData.StarCount.
    /// </summary>
    public int levelType = 0;
    /// <summary>
    /// Fields of this level's row. Fields 1, 3 and 5 are time limits and fields 2, 4 and 6 are coin
    /// rewards for grades 0, 1 and 2. Field 0 is not read here.
    /// </summary>
    private string[] resultData;
    /// <summary>
    /// While true, commonTouchButton refuses every press. Update sets it on a win, PaiFlyIn clears
    /// it, and PaiFlyIn sets it again before a popup.
    /// </summary>
    public bool canTouch = false;
    private string[] PaiURL = new string[] { "Texture/grade_copper", "Texture/grade_silver", "Texture/grade_gold" };
    void Awake()
    {
    }
    void Start()
    {
        init();
    }
    public override void findTransform()
    {
        instance = this;
        TextAsset resultDataText = (TextAsset)Resources.Load("CarData/resultward");
        string resultDataString = resultDataText.text;
        string[] resultDataLineInfo = resultDataString.Split(GlobalDefine.Data_Line_Symbol);
        // Each scene offset holds 16 rows. For example, scene offset 1 and GuanQiaNumber 3 give
        // 1*16+3-1 = 18, which is the 19th line.
        int resultDataNum = (Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber - 1;
        resultData = resultDataLineInfo[resultDataNum].Split(GlobalDefine.Data_Little_Symbol);

        // Levels 14 to 16 of each scene default to star grading.
        if (PlayData.GuanQiaNumber >= 14)
        {
            levelType = 2;
        }
        else
        {
            levelType = 0;
        }
        // The 1-based global level number is checked against the 11 entries of MoveLevel. A match
        // overrides the default and selects type 1.
        for (int i = 0; i < 11; i++)
        {
            if (resultDataNum + 1 == PlayData.MoveLevel[i])
            {
                levelType = 1;
                break;
            }
        }

        // The hierarchy is activated so GetComponentsInChildren also finds inactive children, then
        // deactivated again at the end.
        gameObject.SetActiveRecursively(true);
        foreach (Transform childTransform in GetComponentsInChildren<Transform>())
        {
            if (childTransform.name.ToLower().Equals(EXIT_GROUND))
            {
                exitButton = childTransform.gameObject.AddComponent<ClickButton>();
                exitButton.sign = UiNumber.PLAY_GAME_UI_RESULT_EXIT_GROUND;
                commonButtonSet(exitButton);
            }
            if (childTransform.name.ToLower().Equals(RESTART_GROUND))
            {
                restartButton = childTransform.gameObject.AddComponent<ClickButton>();
                restartButton.sign = UiNumber.PLAY_GAME_UI_RESULT_RESTART_GROUND;
                commonButtonSet(restartButton);
            }
            if (childTransform.name.ToLower().Equals(NEXT_GROUND))
            {
                nextButton = childTransform.gameObject.AddComponent<ClickButton>();
                nextButton.sign = UiNumber.PLAY_GAME_UI_RESULT_NEXT_GROUND;
                commonButtonSet(nextButton);
            }
            if (childTransform.name.ToLower().Equals(GARAGE_GROUND))
            {
                garageButton = childTransform.gameObject.AddComponent<ClickButton>();
                garageButton.sign = UiNumber.PLAY_GAME_UI_RESULT_GARAGES_GROUND;
                commonButtonSet(garageButton);
            }
            if (childTransform.name.ToLower().Equals(FINALTIME))
            {
                AllTime = childTransform.gameObject.GetComponent<GUIText>();
            }
            if (childTransform.name.ToLower().Equals(FINALCOIN))
            {
                AllCoin = childTransform.gameObject.GetComponent<GUIText>();
            }
            if (childTransform.name.ToLower().Equals(FINALPAI))
            {
                FinalPai = childTransform.gameObject;
            }
            if (childTransform.name.ToLower().Equals(CAMERAGROUND))
            {
                PaiFly = childTransform.GetComponent<Camera>();
            }
            if (childTransform.name.ToLower().Equals(RESULT_WIN))
            {
                WinWord = childTransform.GetComponent<GUIText>();
            }
            if (childTransform.name.ToLower().Equals(NEXT))
            {
                Next = childTransform;
            }
            if (childTransform.name.ToLower().Equals(NEXT_TIME))
            {
                NextTime = childTransform;
                // NextTime and Unlocked start hidden. resultCount and the Invoke chain show them
                // only when they apply.
                NextTime.gameObject.SetActiveRecursively(false);
            }
            if (childTransform.name.ToLower().Equals(NEXT_TIME_WORD))
            {
                NextWord = childTransform.GetComponent<GUIText>();
            }
            if (childTransform.name.ToLower().Equals(UNLOCKED))
            {
                Unlocked = childTransform.GetComponent<GUIText>();
                Unlocked.enabled = false;
            }
        }
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Must run before CarData.isResultTime triggers Update, because TimeShow and CoinShow read the
    /// isWin, resultLevel and isSecond values set here.
    /// </summary>
    public void resultCount()
    {
        PaiFly.gameObject.SetActiveRecursively(false);
        NextTime.gameObject.SetActiveRecursively(false);
        float leastTiem = CarData.AllTime;

        // A lower time is better, and a time equal to a limit earns the better grade. For example,
        // with limits 120, 90 and 60, a time of 75 is not above 120 or 90 but is above 60, so
        // resultLevel is 1.
        if (levelType == 0)
        {
            if (leastTiem > float.Parse(resultData[1]))
            {
                isWin = false;
            }
            else if (leastTiem > float.Parse(resultData[3]))
            {
                isWin = true;
                resultLevel = 0;
            }
            else if (leastTiem > float.Parse(resultData[5]))
            {
                isWin = true;
                resultLevel = 1;
            }
            else
            {
                isWin = true;
                resultLevel = 2;
            }
        }
        else if (levelType == 1)
        {
            // A time above 180 fails regardless of the count. After that, a count of 1 gives grade
            // 0, 2 gives grade 1, and 3 or more gives grade 2.
            if (leastTiem > 180)
            {
                isWin = false;
                noHuoWu = false;
            }
            else if (CarData.huowuNumber < 1)
            {
                isWin = false;
                noHuoWu = true;
            }
            else if (CarData.huowuNumber == 1)
            {
                isWin = true;
                resultLevel = 0;
            }
            else if (CarData.huowuNumber == 2)
            {
                isWin = true;
                resultLevel = 1;
            }
            else
            {
                isWin = true;
                resultLevel = 2;
            }
        }
        else
        {
            // Star levels check no time at all. A StarCount of 1, 2, or 3 and up gives grade 0, 1
            // or 2.
            if (CarData.StarCount < 1)
            {
                isWin = false;
                noStar = true;
            }
            else if (CarData.StarCount == 1)
            {
                isWin = true;
                resultLevel = 0;
            }
            else if (CarData.StarCount == 2)
            {
                isWin = true;
                resultLevel = 1;
            }
            else
            {
                isWin = true;
                resultLevel = 2;
            }
        }
        if (isWin)
        {
            // Winning level 12 of a scene shows the Unlocked text.
            if (PlayData.GuanQiaNumber == 12)
            {
                Unlocked.enabled = true;
            }
            // LevelAchieve stores grade+1, with 0 meaning no win yet. For example, if the stored
            // value is 2 and resultLevel is 1, then 2 <= 2, so isSecond is set.
            if (resultLevel + 1 <= PlayData.LevelAchieve[Application.loadedLevel - ApplicationLevel.SENCE_BASE, (PlayData.GuanQiaNumber - 1)])
            {
                isSecond = true;
            }
            // Once this scene's progress reaches LevelKey, the next scene's first level is
            // unlocked. This applies only for scene offsets 0 to 2, and the new value is saved
            // under the next scene index.
            if (PlayData.LevelLock[Application.loadedLevel - ApplicationLevel.SENCE_BASE] >= PlayData.LevelKey)
            {

                if (Application.loadedLevel < ApplicationLevel.SENCE_BASE + 3)
                {
                    if (PlayData.LevelLock[Application.loadedLevel - ApplicationLevel.SENCE_BASE + 1] < 1)
                    {
                        PlayData.LevelLock[Application.loadedLevel - ApplicationLevel.SENCE_BASE + 1] = 1;
                        
                        PlayData.saveLevelLock(Application.loadedLevel + 1, PlayData.LevelLock[Application.loadedLevel - ApplicationLevel.SENCE_BASE + 1]);
                    }
                }
            }
            // Winning the furthest unlocked level moves progress one level on. At level 16 it
            // stays at 16.
            if (PlayData.GuanQiaNumber >= PlayData.LevelLock[Application.loadedLevel - ApplicationLevel.SENCE_BASE])
            {
                if (PlayData.GuanQiaNumber == 16)
                {
                    PlayData.LevelLock[Application.loadedLevel - ApplicationLevel.SENCE_BASE] = PlayData.GuanQiaNumber;
                }
                else
                {
                    PlayData.LevelLock[Application.loadedLevel - ApplicationLevel.SENCE_BASE] = PlayData.GuanQiaNumber + 1;
                }

                if (PlayData.LevelAchieve[Application.loadedLevel - ApplicationLevel.SENCE_BASE, (PlayData.GuanQiaNumber - 1)] < 1)
                {
                    // The analytics event uses the 1-based global level number and is sent only
                    // on this level's first win (no recorded grade yet).
                    Platform.firstLevelFlurrySend(((Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber).ToString());
                }

                PlayData.saveLevelLock(Application.loadedLevel, PlayData.LevelLock[Application.loadedLevel - ApplicationLevel.SENCE_BASE]);
            }
            WinWord.text = "win";
            // The grade texture is loaded by resultLevel, so resultLevel must be within the three
            // entries of PaiURL.
            FinalPai.renderer.material.mainTexture = (Texture)Resources.Load(PaiURL[resultLevel]);
            NextWord.text = "Next Grade";
        }
        else
        {
            // All three loss cases hide NextTime and show "Require". The requirement text is
            // filled in later by TimeShow.
            if (noHuoWu)
            {
                WinWord.text = "lose";
                NextTime.gameObject.SetActiveRecursively(false);
                NextWord.text = "Require";
            }
            else if (noStar)
            {
                WinWord.text = "lose";
                NextTime.gameObject.SetActiveRecursively(false);
                NextWord.text = "Require";
            }
            else
            {
                WinWord.text = "out of time";
                NextTime.gameObject.SetActiveRecursively(false);
                NextWord.text = "Require";
            }
            AllCoin.text = "0";
            PaiFly.gameObject.SetActiveRecursively(false);
        }
    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
        commonCubeButtonAnimationSet(clickButton);
    }
    public override bool commonTouchButton(BaseButton obj)
    {
        // canTouch blocks presses while the result sequence or a popup is in progress.
        if (canTouch)
        {
            return false;
        }
        switch (obj.sign)
        {
            case UiNumber.PLAY_GAME_UI_RESULT_EXIT_GROUND:
                // The press animation plays on the button's legacy Animation component, and only
                // when that animation is not already playing.
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.PLAY_GAME_UI_RESULT_NEXT_GROUND:
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.PLAY_GAME_UI_RESULT_RESTART_GROUND:
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.PLAY_GAME_UI_RESULT_GARAGES_GROUND:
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
    /// 鼠标离开
    /// </summary>
    /// <param name="obj"></param>
    public override void commonLeaveButton(BaseButton obj)
    {
        // The release animation is started only when it is not already running.
        switch (obj.sign)
        {
            case UiNumber.PLAY_GAME_UI_RESULT_EXIT_GROUND:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
            case UiNumber.PLAY_GAME_UI_RESULT_NEXT_GROUND:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
            case UiNumber.PLAY_GAME_UI_RESULT_RESTART_GROUND:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
            case UiNumber.PLAY_GAME_UI_RESULT_GARAGES_GROUND:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
        }
    }
    /// <summary>
    /// 鼠标点击
    /// </summary>
    /// <param name="obj"></param>
    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            // Same teardown as the pause menu's exit, except that it also clears CarData.notMove
            // and leaves Time.timeScale untouched.
            case UiNumber.PLAY_GAME_UI_RESULT_EXIT_GROUND://退出游戏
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

                break;
            case UiNumber.PLAY_GAME_UI_RESULT_NEXT_GROUND://下一关
                CarData.FinishedGame = false;
                CarData.isFeiLun = false;
                CarData.notMove = false;
                // After level 16, GuanQiaNumber wraps to 1 and the game goes through the Loading
                // scene. For any other level, only CarData.isSkip is raised.
                if (PlayData.GuanQiaNumber == 16)
                {
                    PlayData.GuanQiaNumber = 1;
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
                else
                {
                    CarData.isSkip = true; 
                }
                break;
            case UiNumber.PLAY_GAME_UI_RESULT_RESTART_GROUND://重新游戏
                // Update sees CarReset on its next frame, then clears the texts and hides this
                // screen.
                CarData.CarReset = true;
                CarData.FinishedGame = false;
                break;
            case UiNumber.PLAY_GAME_UI_RESULT_GARAGES_GROUND://返回车库 
                CarData.isTiaoZhengEnd = false;
                CarData.isPause = false;
                CarData.FinishedGame = false;
                CarData.notMove = false;

                PlayData.GameSence = "Play";
                // GameUI is read from GarageUI, which the lines below do not clear, before the
                // other UI references are dropped.
                PlayData.GameUI = UIshowCT.instance.GarageUI; 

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
                break;
        }
        // This runs after every tap, including the ones that have already requested a scene load.
        Unlocked.enabled = false;
        Platform.hideFreatureView();
    }
    public override void commonDragButton(BaseButton obj)
    {
    }
    void Update()
    {
        // isResultTime is a one-shot trigger that is cleared after TimeShow has been scheduled one
        // second later. On a loss, the Next button and the camera are hidden. On a win, touches
        // stay blocked until PaiFlyIn.
        if (CarData.isResultTime)
        {
            if(!isWin)
            {
                Next.gameObject.SetActiveRecursively(false);
                PaiFly.gameObject.SetActiveRecursively(false);
            }
            else
            {
                canTouch = true;
            }
            Invoke("TimeShow", 1.0f);
            CarData.isResultTime = false;
        }
        // CarReset is not cleared here. Hiding every child, root included, stops this Update from
        // running again.
        if (CarData.CarReset)
        {
            AllTime.text = string.Empty;
            AllCoin.text = string.Empty;
            PaiFly.orthographicSize = 0;
            PaiFly.gameObject.SetActiveRecursively(false);

            foreach (Transform childTransform in GetComponentsInChildren<Transform>())
            {
                childTransform.gameObject.active = false;
            }
        }
    }

    /// <summary>
    /// Treats resultData[i] as whole seconds and formats it as minutes:seconds:00, with minutes
    /// padded below 10. For example, 75 gives "01:15:00" and 605 gives "10:05:00".
    /// </summary>
    private void NextTimeShow(int i)
    {
        NextTime.gameObject.SetActiveRecursively(true);
        int time = int.Parse(resultData[i]);
        int minute = time / 60;
        int second = time % 60;
        string show;
        if (minute < 10)
        {
            if (second < 10)
            {
                show = "0" + minute + ":0" + second + ":00";
            }
            else
            {
                show = "0" + minute + ":" + second + ":00";
            }
        }
        else
        {
            if (second < 10)
            {
                show = minute + ":0" + second + ":00";
            }
            else
            {
                show = minute + ":" + second + ":00";
            }
        }
        NextTime.GetComponent<GUIText>().text = show;
    }

    private void TimeShow()
    {
        AllTime.text = CarData.spendTime;

        // A win moves on to coin payment after 0.5 seconds. A loss shows the requirement for the
        // lowest grade: time field 1, or one goods or one star.
        if (isWin)
        {
            Invoke("CoinShow", 0.5f);
        }
        else
        {
            if (levelType == 0)
            {
                NextTimeShow(1);
            }
            else if (levelType == 1)
            {
                NextTime.gameObject.SetActiveRecursively(true);
                NextTime.GetComponent<GUIText>().text = "1 GooDs";
            }
            else
            {
                NextTime.gameObject.SetActiveRecursively(true);
                NextTime.GetComponent<GUIText>().text = "1 STAR";
            }
        }
    }

    /// <summary>
    /// Coins for each grade from 0 up to resultLevel are added to PlayData.myCoin. coinsEarned
    /// keeps the same total for display.
    /// </summary>
    private void CoinShow()
    {
        int coinsEarned = 0;
        // A repeat win that does not improve pays one tenth of each reward, and integer division
        // truncates, so 25 becomes 2. No grade is saved.
        if (isSecond)
        {
            for (int i = 0; i <= resultLevel; i++)
            {
                PlayData.myCoin += int.Parse(resultData[(i + 1) * 2]) / 10;
                coinsEarned += int.Parse(resultData[(i + 1) * 2]) / 10;
            }

            isSecond = false;
        }
        else
        {
            // Grades already held pay one tenth and newly reached grades pay in full. For example,
            // with a stored value of 1 and resultLevel 2, the payment is field 2 divided by 10,
            // plus field 4, plus field 6.
            for (int i = 0; i <= resultLevel; i++)
            {
                if (i < PlayData.LevelAchieve[Application.loadedLevel - ApplicationLevel.SENCE_BASE, (PlayData.GuanQiaNumber - 1)])
                {
                    PlayData.myCoin += int.Parse(resultData[(i + 1) * 2]) / 10;
                    coinsEarned += int.Parse(resultData[(i + 1) * 2]) / 10;
                }
                else
                {
                    PlayData.myCoin += int.Parse(resultData[(i + 1) * 2]);
                    coinsEarned += int.Parse(resultData[(i + 1) * 2]);
                }
            }
            PlayData.saveLevelAchieve(Application.loadedLevel, PlayData.GuanQiaNumber, resultLevel + 1);
        }
        // Below the top grade, the next grade's requirement is shown. For timed levels that is
        // field 3 after grade 0 and field 5 after grade 1. For the other types it is the count
        // resultLevel+2.
        if (resultLevel < 2)
        {
            if (levelType == 0)
            {
                NextTimeShow((resultLevel + 1) * 2 + 1);
            }
            else if (levelType == 1)
            {
                NextTime.gameObject.SetActiveRecursively(true);
                NextTime.GetComponent<GUIText>().text = (resultLevel + 2).ToString() + " GooDs";
            }
            else
            {
                NextTime.gameObject.SetActiveRecursively(true);
                NextTime.GetComponent<GUIText>().text = (resultLevel + 2).ToString() + " STARS";
            }
        }
        AllCoin.text = coinsEarned.ToString();
        PlayData.saveCoin();
        Invoke(ANIMATION_PAI, 0.3f);
    }

    /// <summary>
    /// Shows the FinalPai camera at size 1.7, moves FinalPai to layer 9 and allows touches again.
    /// It then opens at most one popup per level. Each popup is guarded by a saved flag that is
    /// zero until that popup has been shown once.
    /// </summary>
    private void PaiFlyIn()
    {
        PaiFly.gameObject.SetActiveRecursively(true);
        PaiFly.orthographicSize = 1.7f;
        FinalPai.layer = 9;
        canTouch = false;
        // The 1-based global level number. For example, scene offset 1 and GuanQiaNumber 1 give
        // 17.
        int levelNumber = (Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber;

        if (levelNumber == 1)
        {
            if (PlayData.rate == 0)
            {
                canTouch = true;
                // The rate popup appears after 0.5 seconds through showRate, and touches stay
                // blocked meanwhile.
                Invoke("showRate", 0.5f);
            }
        }
        else if (levelNumber == 5)
        {
            if (PlayData.graduation == 0)
            {
                canTouch = true;
                PlayData.saveGraduation();
                GameObject tishi = (GameObject)Instantiate(UIshowCT.instance.DailyRewardTwo);
                PlayData.RewardName = PlayData.GRADUATION;
                // Destroy takes effect at the end of the frame, so the rest of this method still
                // runs.
                Destroy(gameObject);
            }
        }
        else if (levelNumber == 17)
        {
            if (PlayData.winterfall == 0)
            {
                canTouch = true;
                PlayData.saveWinterfall();
                GameObject tishi = (GameObject)Instantiate(UIshowCT.instance.DailyRewardTwo);
                PlayData.RewardName = PlayData.WINTERFALL;
                Destroy(gameObject);
            }
        }
        else if (levelNumber == 33)
        {
            if (PlayData.peace == 0)
            {
                canTouch = true;
                PlayData.savePeace();
                GameObject tishi = (GameObject)Instantiate(UIshowCT.instance.DailyRewardTwo);
                PlayData.RewardName = PlayData.PEACE;
                Destroy(gameObject);
            }
        }
        // This check sits outside the levelNumber chain. Global levels 1, 5, 17 and 33 have
        // GuanQiaNumber below 14, so it cannot open a second popup on the same call.
        if (PlayData.GuanQiaNumber >= 14)
        {
            if (PlayData.challenger == 0)
            {
                canTouch = true;
                PlayData.saveChallenger();
                GameObject tishi = (GameObject)Instantiate(UIshowCT.instance.DailyRewardTwo);
                PlayData.RewardName = PlayData.CHALLENGER;
                Destroy(gameObject);
            }
        }
    }

    private void showRate()
    {
        // Moves FinalPai back to layer 0 and saves the rate flag, so PaiFlyIn will not schedule
        // this popup again.
        FinalPai.layer = 0;
        PlayData.saveRate();
        GameObject tishi = (GameObject)Instantiate(UIshowCT.instance.RateUI);
    }
}

/*
 * Runs the in-game pause menu. findTransform finds four child objects by name, adds a
 * PauseAnimationPlay and a ClickButton to each, and tags each button with a UiNumber sign. The
 * touch, leave and tap overrides then switch on that sign. Touch and leave play press and release
 * animations. Tap either leaves for the Loading scene, restarts, resumes, or opens the SheZhiUI
 * prefab. All effects on the game go through static flags such as CarData.isPause,
 * CarData.CarReset and CarData.isPauseUI. Escape closes the menu the same way resume does.
 */
using UnityEngine;

public class GamingPauseUI : BaseUILogic
{
    /// <summary>
    /// Set in findTransform, so it is null until that method has run.
    /// </summary>
    public static GamingPauseUI instance;
    /// <summary>
    /// These names are compared with lowercased child names, so they must stay lowercase or no
    /// child will ever match.
    /// </summary>
    private const string EXIT_GROUND = "exitground";
    private const string RESTART_GROUND = "restartground";
    private const string RESUME_GROUND = "resumeground";
    private const string SHEZHI_GROUND = "shezhiground";
    public ClickButton exitButton;
    public ClickButton restartButton;
    public ClickButton resumeButton;
    public ClickButton shezhiButton;
    void Start()
    {
        init();
    }
    /// <summary>
    /// The hierarchy is activated first because GetComponentsInChildren skips inactive children by
    /// default. It is deactivated again at the end so the menu starts hidden.
    /// </summary>
    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);
        // The four checks are independent. If two children share one of these names, both get
        // components, and the field keeps the later one.
        foreach (Transform childTransform in GetComponentsInChildren<Transform>())
        {
            if (childTransform.name.ToLower().Equals(EXIT_GROUND))
            {
                childTransform.gameObject.AddComponent<PauseAnimationPlay>();
                exitButton = childTransform.gameObject.AddComponent<ClickButton>();
                exitButton.sign = UiNumber.PLAY_GAME_UI_EXIT_GROUND;
                commonButtonSet(exitButton);
            }
            if (childTransform.name.ToLower().Equals(RESTART_GROUND))
            {
                childTransform.gameObject.AddComponent<PauseAnimationPlay>();
                restartButton = childTransform.gameObject.AddComponent<ClickButton>();
                restartButton.sign = UiNumber.PLAY_GAME_UI_RESTART_GROUND;
                commonButtonSet(restartButton);
            }
            if (childTransform.name.ToLower().Equals(RESUME_GROUND))
            {
                childTransform.gameObject.AddComponent<PauseAnimationPlay>();
                resumeButton = childTransform.gameObject.AddComponent<ClickButton>();
                resumeButton.sign = UiNumber.PLAY_GAME_UI_RESUME_GROUND;
                commonButtonSet(resumeButton);
            }
            if (childTransform.name.ToLower().Equals(SHEZHI_GROUND))
            {
                childTransform.gameObject.AddComponent<PauseAnimationPlay>();
                shezhiButton = childTransform.gameObject.AddComponent<ClickButton>();
                shezhiButton.sign = UiNumber.PLAY_GAME_UI_SHEZHI;
                commonButtonSet(shezhiButton);
            }
        }
        gameObject.SetActiveRecursively(false);
    }
    /// <summary>
    /// Each button goes through the base class's delegate setup and its cube-button animation
    /// setup.
    /// </summary>
    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
        commonCubeButtonAnimationSet(clickButton);
    }

    /// <summary>
    /// Returning false refuses the press. That happens only while CarData.isPauseUI is true, which
    /// the settings tap sets. Any other sign, including ones not listed, returns true.
    /// </summary>
    public override bool commonTouchButton(BaseButton obj)
    {
        if (CarData.isPauseUI)
        {
           
            return false;
        }
        switch (obj.sign)
        {
            case UiNumber.PLAY_GAME_UI_EXIT_GROUND:
                // The press animation is started only when it is not already playing, so repeated
                // touches don't restart it mid-way.
                if (!obj.gameObject.GetComponent<PauseAnimationPlay>().isPlayAnimation(obj.pressAnimationStr))
                {
                    obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.PLAY_GAME_UI_RESTART_GROUND:
                if (!obj.gameObject.GetComponent<PauseAnimationPlay>().isPlayAnimation(obj.pressAnimationStr))
                {
                    obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.PLAY_GAME_UI_RESUME_GROUND:
                if (!obj.gameObject.GetComponent<PauseAnimationPlay>().isPlayAnimation(obj.pressAnimationStr))
                {
                    obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            case UiNumber.PLAY_GAME_UI_SHEZHI:
                if (!obj.gameObject.GetComponent<PauseAnimationPlay>().isPlayAnimation(obj.pressAnimationStr))
                {
                    obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
        }
        return true;
    }
    /// <summary>
    /// The release animation is played unconditionally, even if it is already playing.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.PLAY_GAME_UI_EXIT_GROUND:
                obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
                break;
            case UiNumber.PLAY_GAME_UI_RESTART_GROUND:
                obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
                break;
            case UiNumber.PLAY_GAME_UI_RESUME_GROUND:
                 obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
                break;
            case UiNumber.PLAY_GAME_UI_SHEZHI:
              obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
                break;
        }
    }
    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.PLAY_GAME_UI_EXIT_GROUND://退出游戏
               // Time.timeScale is a global that survives scene loads, so it is put back to 1
               // before the scene change.
               CarData.isTiaoZhengEnd = false;
               CarData.isPause = false;
                CarData.FinishedGame = false;
                Time.timeScale = 1f;

                PlayData.GameSence = "Play";
                Platform.hideFreatureView();

                // The fixed counts of 11 car slots and 16 level prefab slots are cleared, along
                // with the UI prefab references. Resources.UnloadUnusedAssets only frees assets
                // that nothing references anymore.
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
            case UiNumber.PLAY_GAME_UI_RESTART_GROUND://重新游戏
                // GetComponentsInChildren includes this object's own transform, so this loop hides
                // the whole menu, root included.
                foreach (Transform childTransform in GetComponentsInChildren<Transform>())
                {
                    childTransform.gameObject.active = false;
                }
                
                // Only CarReset is raised here. The restart itself is carried out by whatever
                // reads that flag.
                CarData.CarReset = true;
                CarData.isPause = false;
                Platform.hideFreatureView();
                break;
            case UiNumber.PLAY_GAME_UI_RESUME_GROUND://继续游戏
                foreach (Transform childTransform in GetComponentsInChildren<Transform>())
                {
                    childTransform.gameObject.active = false;
                }
                CarData.isPause = false;
                Platform.hideFreatureView();
                break;
            case UiNumber.PLAY_GAME_UI_SHEZHI://设置
                // While this flag is true, commonTouchButton refuses every press on this menu.
                CarData.isPauseUI = true;
                Instantiate(UIshowCT.instance.SheZhiUI);
                break;
        }
    }
    public override void commonDragButton(BaseButton obj)
    {
    }
    /// <summary>
    /// Unity calls Update only on active objects. Escape therefore acts only while the menu is
    /// shown, and it acts on key release.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            foreach (Transform childTransform in GetComponentsInChildren<Transform>())
            {
                childTransform.gameObject.active = false;
            }
            CarData.isPause = false;
            Platform.hideFreatureView();
        }
    }
}

/*
 * Runs a theme-selection screen with four themes: desert, polar, battle and grass. findTransform
 * scans the screen's children by lowercased name. It attaches a ClickButton with a UiNumber sign
 * to each button, writes each theme's progress as "n/16" from PlayData, and hides the lock image
 * of each unlocked theme. The base class's touch, leave and tap callbacks then switch on that
 * sign. Return and garage animate on press and release and change screens on tap, while a theme
 * opens on release if it is unlocked and its In flag is true. Each change instantiates the next
 * screen from UIshowCT and destroys this one.
 */
using UnityEngine;

public class ZhuTiUI : BaseUILogic
{
    /// <summary>
    /// Child object names that findTransform looks for; it lowercases each child's name first, so
    /// the scene's names may use any case.
    /// </summary>
    private const string RETURN_GROUND = "returnground";
    private const string GARAGE_GROUND = "garageground";
    private const string DESERT_BODY = "desertbody";
    private const string BATTLE_BODY = "battlebody";
    private const string POLAR_BODY = "polarbody";
    private const string GRASS_BODY = "grassbody";


    private const string DESERT_WORD = "desertword";
    private const string POLAR_WORD = "polarword";
    private const string BATTLE_WORD = "battleword";
    private const string GRASS_WORD = "grassword";


    private const string POLAR_LOCK = "polarlock";
    private const string BATTLE_LOCK = "battlelock";
    private const string GRASS_LOCK = "grasslock";


    public bool isChooseed = true;
    /// <summary>
    /// commonLeaveButton opens a theme only while its flag is true; only desert starts true, and
    /// nothing in this class changes any of the four.
    /// </summary>
    public bool isDesertIn = true;
    public bool isBattleIn = false;
    public bool isPolarIn = false;
    public bool isGrassIn = false;
    /// <summary>
    /// The order desert, polar, battle, grass matches the index each theme uses in
    /// PlayData.LevelLock and LevelAchieve below: 0, 1, 2, 3.
    /// </summary>
    public string[] ZhuTiName = { "desert", "polar", "battle", "grass" };
    public float[] ZhuTiPos = {-0.1f, 0.5f, 1.1f, 1.7f};
    public float[] ZhuTiOldPos = {0f, 0.6f, 1.2f, 1.8f};

    public GUIText DesertWord = null;
    public GUIText PolarWord = null;
    public GUIText BattleWord = null;
    public GUIText GrassWord = null;

    public ClickButton returnButton = null;
    public ClickButton garageButton = null;
    public ClickButton desertButton = null;
    public ClickButton battleButton = null;
    public ClickButton polarButton = null;
    public ClickButton grassButton = null;


    /// <summary>
    /// Static, so it refers to whichever ZhuTiUI last ran findTransform.
    /// </summary>
    public static ZhuTiUI instance = null;
    public int ZhuTiNumber = 0;
	void Start()
    {
        init();
	}

    public override void findTransform()
    {
        instance = this;

        // Activating the whole hierarchy first matters because GetComponentsInChildren skips
        // inactive children by default, so their buttons and texts would not be found.
        gameObject.SetActiveRecursively(true);
        SenceShowCamera.instance.canMove = true;
        Transform[] transformsList = GetComponentsInChildren<Transform>();

        // Each test is a separate if, so every child is checked against every name; if two
        // children share a name, the later one overwrites the field.
        foreach (Transform _transform in transformsList)
        {
            if(_transform.name.ToLower().Equals(RETURN_GROUND))
            {
                returnButton = _transform.gameObject.AddComponent<ClickButton>();
                returnButton.sign = UiNumber.ZHUTI_RETURN;
                commonButtonSet(returnButton);
            }
            if (_transform.name.ToLower().Equals(GARAGE_GROUND))
            {
                garageButton = _transform.gameObject.AddComponent<ClickButton>();
                garageButton.sign = UiNumber.ZHUTI_GARAGE;
                commonButtonSet(garageButton);
            }
            if (_transform.name.ToLower().Equals(DESERT_BODY))
            {
                desertButton = _transform.gameObject.AddComponent<ClickButton>();
                desertButton.sign = UiNumber.ZHUTI_DESERT;
                commonButtonSet(desertButton);
            }
            if (_transform.name.ToLower().Equals(BATTLE_BODY))
            {
                battleButton = _transform.gameObject.AddComponent<ClickButton>();
                battleButton.sign = UiNumber.ZHUTI_BATTLE;
                commonButtonSet(battleButton);
            }
            if (_transform.name.ToLower().Equals(POLAR_BODY))
            {
                polarButton = _transform.gameObject.AddComponent<ClickButton>();
                polarButton.sign = UiNumber.ZHUTI_POLAR;
                commonButtonSet(polarButton);
            }
            if (_transform.name.ToLower().Equals(GRASS_BODY))
            {
                grassButton = _transform.gameObject.AddComponent<ClickButton>();
                grassButton.sign = UiNumber.ZHUTI_GRASS;
                commonButtonSet(grassButton);
            }

            // Desert's shown count is always one less than LevelLock[0] until LevelAchieve[0, 15]
            // is positive; then it is the full value, e.g. LevelLock[0] = 16 shows "15/16" before
            // and "16/16" after.
            if(_transform.name.ToLower().Equals(DESERT_WORD))
            {
                DesertWord = _transform.GetComponent<GUIText>();              
                // This text is replaced on the next line when the last desert level has an
                // achievement.
                DesertWord.text = (PlayData.LevelLock[0] - 1).ToString() + "/16";
                if (PlayData.LevelAchieve[0, 15] > 0)
                {
                    DesertWord.text = PlayData.LevelLock[0].ToString() + "/16";
                }
                

            }
            if(_transform.name.ToLower().Equals(POLAR_WORD))
            {
                PolarWord = _transform.GetComponent<GUIText>();
                // Unlike desert, a LevelLock of 0 shows "0/16" instead of subtracting one; e.g.
                // LevelLock[1] = 5 with LevelAchieve[1, 15] = 0 shows "4/16".
                if (PlayData.LevelLock[1] == 0 ||  PlayData.LevelAchieve[1, 15] > 0)
                {
                    PolarWord.text = PlayData.LevelLock[1].ToString() + "/16";
                }
                else
                {
                    PolarWord.text = (PlayData.LevelLock[1] - 1).ToString() + "/16";
                }
            }
            if(_transform.name.ToLower().Equals(BATTLE_WORD))
            {
                BattleWord = _transform.GetComponent<GUIText>();
                if (PlayData.LevelLock[2] == 0 || PlayData.LevelAchieve[2, 15] > 0 )
                {
                    BattleWord.text = PlayData.LevelLock[2].ToString() + "/16";
                }
                else
                {
                    BattleWord.text = (PlayData.LevelLock[2] - 1).ToString() + "/16";
                }
            }
            if(_transform.name.ToLower().Equals(GRASS_WORD))
            {
                GrassWord = _transform.GetComponent<GUIText>();
                if (PlayData.LevelLock[3] == 0 || PlayData.LevelAchieve[3, 15] > 0)
                {
                    GrassWord.text = PlayData.LevelLock[3].ToString() + "/16";
                }
                else
                {
                    GrassWord.text = (PlayData.LevelLock[3] - 1).ToString() + "/16";
                }
            }
            if (_transform.name.ToLower().Equals(POLAR_LOCK))
            {
                // A LevelLock above 0 counts as unlocked here, the same test commonLeaveButton
                // uses before opening the theme, so the lock image hides exactly when the theme
                // can be entered.
                if(PlayData.LevelLock[1] > 0)
                {
                    _transform.GetComponent<GUITexture>().enabled = false;
                }
            }
            if (_transform.name.ToLower().Equals(BATTLE_LOCK))
            {
                if (PlayData.LevelLock[2] > 0)
                {
                    _transform.GetComponent<GUITexture>().enabled = false;
                }
            }
            if (_transform.name.ToLower().Equals(GRASS_LOCK))
            {
                if (PlayData.LevelLock[3] > 0)
                {
                    _transform.GetComponent<GUITexture>().enabled = false;
                }
            }

        }

        Platform.showFreatureView(2);



    }
    /// <summary>
    /// Applied to every button found, theme buttons included, so they all get the base class's
    /// delegate and cube animation setup.
    /// </summary>
    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
        commonCubeButtonAnimationSet(clickButton);
    }

    /// <summary>
    /// Runs on touch-down; returns true for every sign.
    /// </summary>
    public override bool commonTouchButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.ZHUTI_RETURN:

                // The IsPlaying check keeps a repeated touch from restarting a press animation
                // already in progress.
                if(!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }             
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;

            case UiNumber.ZHUTI_GARAGE:

                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                break;
            // Theme buttons get no press animation or sound on touch; their sound plays only when
            // release opens the theme.
            case UiNumber.ZHUTI_DESERT:

                break;
            case UiNumber.ZHUTI_BATTLE:

                break;

            case UiNumber.ZHUTI_POLAR:

                break;
            case UiNumber.ZHUTI_GRASS:
                break;

        }
        return true;
    }

    /// <summary>
    /// Runs on release: return and garage play their release animation, while the theme buttons
    /// switch screens here instead of on tap.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.ZHUTI_RETURN:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }                
                break;
            case UiNumber.ZHUTI_GARAGE:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
            case UiNumber.ZHUTI_DESERT:
                // Desert has no LevelLock check, only its flag.
                if(isDesertIn)
                {
                    Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                    GameObject desertUI = Instantiate(UIshowCT.instance.DesertUI) as GameObject;
                    // Unity destroys the object at the end of the frame, so the new screen is
                    // created before this one goes away.
                    GameObject.Destroy(gameObject);
                }
                break;
            case UiNumber.ZHUTI_BATTLE:
                // A LevelLock below 1 means locked: the method returns before the flag test, with
                // no sound or screen change.
                if (PlayData.LevelLock[2] < 1)
                {
                    return;
                }
                if (isBattleIn)
                {
                    Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                    GameObject battleUI = Instantiate(UIshowCT.instance.BattleUI) as GameObject;
                    GameObject.Destroy(gameObject);
                }
                break;

            case UiNumber.ZHUTI_POLAR:
                if (PlayData.LevelLock[1] < 1)
                {
                    return;
                }
                if (isPolarIn)
                {
                    Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                    GameObject polarUI = Instantiate(UIshowCT.instance.PolarUI) as GameObject;
                    GameObject.Destroy(gameObject);
                }
                break;
            case UiNumber.ZHUTI_GRASS:
                if (PlayData.LevelLock[3] < 1)
                {
                    return;
                }
                if (isGrassIn)
                {
                    Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                    GameObject grassUI = Instantiate(UIshowCT.instance.GrassUI) as GameObject;
                    GameObject.Destroy(gameObject);
                }
                break;

        }
    }

    /// <summary>
    /// Return goes back to the home screen and garage opens the garage screen; theme taps do
    /// nothing because release already handles them.
    /// </summary>
    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.ZHUTI_RETURN:
                GameObject ShouYeUI = Instantiate(UIshowCT.instance.ShouYeUI) as GameObject;
                GameObject.Destroy(gameObject);
                break;
            case UiNumber.ZHUTI_GARAGE:
                GameObject GarageUI = Instantiate(UIshowCT.instance.GarageUI) as GameObject;
                // Sets zhutiGarage and clears guanqiaGarage on the camera singleton before this
                // screen is destroyed, so afterward only the first flag is true.
                SenceShowCamera.instance.zhutiGarage = true;
                SenceShowCamera.instance.guanqiaGarage = false;
                GameObject.Destroy(gameObject);
                break;
            case UiNumber.ZHUTI_DESERT:
                break;
            case UiNumber.ZHUTI_BATTLE:
                break;

            case UiNumber.ZHUTI_POLAR:
                break;

            case UiNumber.ZHUTI_GRASS:
                break;
        }
    }

    /// <summary>
    /// Dragging a button has no effect on this screen.
    /// </summary>
    public override void commonDragButton(BaseButton obj)
    {

    }
    void Update()
    {
        // Escape leads to the same home screen as the return button, but without its animation or
        // sound.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            GameObject ShouYeUI = Instantiate(UIshowCT.instance.ShouYeUI) as GameObject;
            GameObject.Destroy(gameObject);
        }
    }
}

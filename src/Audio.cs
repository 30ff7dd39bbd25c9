/*
 * Central sound player that the rest of the game reaches through the static instance set in Awake.
 * Each STATE_AUDIO_NAME value pairs one GameObject, whose AudioSource is reached through the
 * legacy .audio property, with one AudioClip. playSound sets that source's volume from the
 * PlayData settings, along with its clip and loop flag, then plays it. The two background tracks
 * use the music setting and effects use the sound setting. Update drives the looping engine sound
 * (CAR_MOVE) from CarData.isAcc and CarData.isBack, easing its volume and pitch. stopSound clears
 * the CAR_MOVE clip so that the next playSound can start the loop again.
 */
using UnityEngine;

public class Audio : MonoBehaviour
{
    //STATE_AUDIO_NAME: 0 NULL; 1 ShowUI BGM; 2 BUTTON CLICK; 3 轮胎滚动; 4 主题切换滑动 
    //5 关卡滑动; 6 碰撞爆炸; 7 游戏失败 ; 8 游戏胜利; 9 小车行进; 10 正常加速; 11 NB加速
    //12 Game Playing; 13 汽车悬挂音; 14 轮胎碰撞 ; 15 轮子爆胎; 16 吸星音效; 17 近距离导弹
    //18 中距离导弹; 19 远距离导弹; 20 Nitro普通; 21 Nitro能量满; 22 Wind Bgm; 23 汽车碰撞音效
    //24 Achievement音效; 25 BuyCoin音效; 26 BuyMoney音效; 27 车辆升级音效; 28 解锁新车NB音效
    //29 解锁新车正常音效; 30 获得金币音效;
    public static Audio instance = null;
    /// <summary>
    /// Values follow the number table above and are the keys of the switch in playSound. NULL and
    /// values 24 to 30 have no case there, so passing them plays nothing.
    /// </summary>
    public enum STATE_AUDIO_NAME
    {
        NULL = 0,
        SHOW_UI_BGM = 1,
        BUTTON_BGM = 2,
        WHEEL_ROTATE = 3,
        ZHUTI_SLIP_BGM = 4,
        GUANQIA_SLIP_BGM = 5,
        CAR_BOOM = 6,
        GAME_LOSE = 7,
        GAME_VICTOR = 8,
        CAR_MOVE = 9,
        CAR_START_NOR = 10,
        CAR_START_NB = 11,
        GAME_PLAY_BGM = 12,
        CAR_SUSPENSION = 13,
        WHEEL_COLLISION = 14,
        WHEEL_BREAK = 15,
        EAT_STAR_BGM = 16,
        ROCKET_NEAR = 17,
        ROCKET_MID = 18,
        ROCKET_FAR = 19,
        NITRO_NOR = 20,
        NITRO_NB = 21,
        WIND_BGM = 22,
        CAR_COLLISION = 23,
        ACHIEVE_BGM = 24,
        BUY_COIN_BGM = 25,
        BUY_MONEY_BGM = 26,
        CAR_UPGRADE_BGM = 27,
        GET_CAR_NB = 28,
        GET_CAR_NOR = 29,
        GET_COIN_BGM = 30,
    }

    /// <summary>
    /// Each sound has its own source, so different sounds can overlap. Playing the same sound again
    /// reuses its source and restarts it.
    /// </summary>
    public GameObject SHOW_UI_BGM;
    public GameObject BUTTON_BGM;
    public GameObject WHEEL_ROTATE;
    public GameObject ZHUTI_SLIP_BGM;
    public GameObject GUANQIA_SLIP_BGM;
    public GameObject CAR_BOOM;
    public GameObject GAME_LOSE;
    public GameObject GAME_VICTOR;
    public GameObject CAR_MOVE;
    public GameObject CAR_START_NOR;
    public GameObject CAR_START_NB;
    public GameObject GAME_PLAY_BGM;
    public GameObject CAR_SUSPENSION;
    public GameObject WHEEL_COLLISION;
    public GameObject WHEEL_BREAK;
    public GameObject EAT_STAR_BGM;
    public GameObject ROCKET_NEAR;
    public GameObject ROCKET_MID;
    public GameObject ROCKET_FAR;
    public GameObject NITRO_NOR;
    public GameObject NITRO_NB;
    public GameObject WIND_BGM;
    public GameObject CAR_COLLISION;
    public GameObject ACHIEVE_BGM;
    public GameObject BUY_COIN_BGM;
    public GameObject BUY_MONEY_BGM;
    public GameObject CAR_UPGRADE_BGM;
    public GameObject GET_CAR_NB;
    public GameObject GET_CAR_NOR;
    public GameObject GET_COIN_BGM;

    //	声音文件
    public AudioClip PlayBackGroundMusic;
    /// <summary>
    /// Each clip is assigned to its matching source inside playSound; for example CarBaoZha is
    /// played on CAR_BOOM and PlayBackGroundMusic on SHOW_UI_BGM.
    /// </summary>
    public AudioClip ButtonClickMusic;
    public AudioClip WheelRotate;
    public AudioClip ZhuTiSlip;
    public AudioClip GuanQiaSlip;
    public AudioClip CarBaoZha;
    public AudioClip GameLose;
    public AudioClip GameVictor;
    public AudioClip CarMove;
    public AudioClip CarStartNor;
    public AudioClip CarStartNB;
    public AudioClip GamingBgm;
    public AudioClip CarSuspension;
    public AudioClip WheelCollision;
    public AudioClip WheelBreak;
    public AudioClip EatStar;
    public AudioClip RocketNear;
    public AudioClip RocketMid;
    public AudioClip RocketFar;
    public AudioClip NitroNOR;
    public AudioClip NitroNB;
    public AudioClip WindBgm;
    public AudioClip CarCollision;
    public AudioClip Achievement;
    public AudioClip BuyCoin;
    public AudioClip BuyMoney;
    public AudioClip CarUpgrade;
    public AudioClip GetCarNB;
    public AudioClip GetCarNor;
    public AudioClip GetCoin;

    /// <summary>
    /// Read by Update to decide whether the engine pitch may rise. Nothing in this class writes it.
    /// </summary>
    public bool isOnFloor = false;        //判断小车是否在地面

    /// <summary>
    /// The volume factors are multiplied by SettingSound / MaxSound. At full setting the engine
    /// volume settles between 0.5 and 0.9, and its pitch stays between 0.8 and 1.3.
    /// </summary>
    private float maxVolume = 0.9f,
                    minVolume = 0.5f,
                    maxPitch = 1.3f,
                    minPitch = 0.8f;

    void Awake()
    {
        // Set in Awake so the reference exists before other scripts run Start. If several Audio
        // components exist, the last one to wake wins.
        instance = this;
    }

    void Start()
    {

    }

    void Update()
    {

        // In the level whose index equals ApplicationLevel.PLAY_SENCE, all engine-sound logic
        // below is skipped.
        if (Application.loadedLevel == ApplicationLevel.PLAY_SENCE)
            return;

        //播放小车前进声音
        if (CarData.isAcc || CarData.isBack)
        {
            // This is called every frame while accelerating or reversing. playSound only starts
            // CAR_MOVE when its clip is null, so repeated calls do not restart the loop.
            playSound(STATE_AUDIO_NAME.CAR_MOVE);

            // Raises the volume by 0.5 per second toward the sound setting times 0.9. At full
            // setting, going from the starting 0.45 to 0.9 takes about 0.9 s. The last step can
            // pass the target by one frame's increment.
            if (CAR_MOVE.audio.volume < PlayData.SettingSound / PlayData.MaxSound * maxVolume)
            {
                CAR_MOVE.audio.volume += Time.deltaTime * 0.5f;
            }

            if (isOnFloor)
            {
                // While on the ground, pitch climbs 0.5 per second until it reaches 1.3, which
                // takes one second from 0.8.
                if (CAR_MOVE.audio.pitch < maxPitch)
                {
                    CAR_MOVE.audio.pitch += Time.deltaTime * 0.5f;
                }
            }
            else
            {
                // In the air the pitch drops straight to 0.8 instead of easing down.
                if (CAR_MOVE.audio.pitch > minPitch)
                    CAR_MOVE.audio.pitch = minPitch;
            }
        }
        else
        {
            // With no drive input the volume fades at 0.5 per second only down to the sound
            // setting times 0.5, not to silence. The loop keeps playing until stopSound clears it.
            if (CAR_MOVE.audio.volume > PlayData.SettingSound / PlayData.MaxSound * minVolume)
            {
                CAR_MOVE.audio.volume -= Time.deltaTime * 0.5f;
            }

            if (CAR_MOVE.audio.pitch > minPitch)
                CAR_MOVE.audio.pitch = minPitch;
        }

    }

    //	设置UI页声音组件
    public void setAudioUI()
    {

    }

    //	设置游戏声音组件
    public void setAudioGame()
    {

    }

    //	外界调用接口1
    public void playSound(STATE_AUDIO_NAME soundType)
    {

        switch (soundType)
        {

            case STATE_AUDIO_NAME.SHOW_UI_BGM:
                //播放主页背景音乐 1
                if (Application.loadedLevel == ApplicationLevel.PLAY_SENCE)
                {
                    // This branch runs only when the loaded level equals PLAY_SENCE; in any other
                    // level the request does nothing. The volume comes from the music setting.
                    SHOW_UI_BGM.audio.volume = PlayData.SettingMusic / PlayData.MaxSound;
                    SHOW_UI_BGM.audio.Stop();
                    SHOW_UI_BGM.audio.clip = PlayBackGroundMusic;
                    SHOW_UI_BGM.audio.loop = true;
                    SHOW_UI_BGM.audio.Play();
                }
                break;

            case STATE_AUDIO_NAME.GAME_PLAY_BGM:
                // Stopping before swapping the clip makes the track start from the beginning on
                // every call.
                GAME_PLAY_BGM.audio.volume = PlayData.SettingMusic / PlayData.MaxSound;
                GAME_PLAY_BGM.audio.Stop();
                GAME_PLAY_BGM.audio.clip = GamingBgm;
                GAME_PLAY_BGM.audio.loop = true;
                GAME_PLAY_BGM.audio.Play();
                break;

            case STATE_AUDIO_NAME.BUTTON_BGM:
                //播放按键音效 2
                BUTTON_BGM.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                // One-shot effects follow this pattern: sound-setting volume, no loop, then Play.
                // A rapid second click restarts the clip instead of layering it.
                BUTTON_BGM.audio.Stop();
                BUTTON_BGM.audio.clip = ButtonClickMusic;
                BUTTON_BGM.audio.loop = false;
                BUTTON_BGM.audio.Play();
                break;

            // Cases guarded by PhoneLevel < 1 drop their sound when PhoneLevel is 0 or lower. The
            // return has the same effect as break, because nothing follows the switch.
            case STATE_AUDIO_NAME.WHEEL_ROTATE:
                //播放车轮滚动音效 3
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                WHEEL_ROTATE.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                WHEEL_ROTATE.audio.Stop();
                WHEEL_ROTATE.audio.clip = WheelRotate;
                WHEEL_ROTATE.audio.loop = false;
                WHEEL_ROTATE.audio.Play();
                break;

            case STATE_AUDIO_NAME.ZHUTI_SLIP_BGM:
                //播放主题切换音效 4
                ZHUTI_SLIP_BGM.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                ZHUTI_SLIP_BGM.audio.Stop();
                ZHUTI_SLIP_BGM.audio.clip = ZhuTiSlip;
                ZHUTI_SLIP_BGM.audio.loop = false;
                ZHUTI_SLIP_BGM.audio.Play();
                break;

            // Cases guarded by PhoneLevel < 0 still play at level 0 and are skipped only for
            // negative levels.
            case STATE_AUDIO_NAME.GUANQIA_SLIP_BGM:
                //播放关卡切换音效 5
                if (GlobalDefine.PhoneLevel < 0)
                    return;
                GUANQIA_SLIP_BGM.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                GUANQIA_SLIP_BGM.audio.Stop();
                GUANQIA_SLIP_BGM.audio.clip = GuanQiaSlip;
                GUANQIA_SLIP_BGM.audio.loop = false;
                GUANQIA_SLIP_BGM.audio.Play();
                break;

            case STATE_AUDIO_NAME.CAR_BOOM:
                //播放碰撞爆炸音效 6
                CAR_BOOM.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                CAR_BOOM.audio.Stop();
                CAR_BOOM.audio.clip = CarBaoZha;
                CAR_BOOM.audio.loop = false;
                CAR_BOOM.audio.Play();
                break;

            case STATE_AUDIO_NAME.GAME_LOSE:
                //播放失败音效 7
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                GAME_LOSE.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                GAME_LOSE.audio.Stop();
                GAME_LOSE.audio.clip = GameLose;
                GAME_LOSE.audio.loop = false;
                GAME_LOSE.audio.Play();
                break;

            case STATE_AUDIO_NAME.GAME_VICTOR:
                //播放游戏胜利音效 8
                GAME_VICTOR.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                GAME_VICTOR.audio.Stop();
                GAME_VICTOR.audio.clip = GameVictor;
                GAME_VICTOR.audio.loop = false;
                GAME_VICTOR.audio.Play();
                break;

            // The null-clip check makes repeated calls harmless while the loop is running. The
            // sound starts at half the sound setting, and Update eases the volume from there.
            case STATE_AUDIO_NAME.CAR_MOVE:
                //播放小车来回运动音效 9
                if (CAR_MOVE.audio.clip == null)
                {
                    CAR_MOVE.audio.volume = PlayData.SettingSound / PlayData.MaxSound * 0.5f;
                    CAR_MOVE.audio.clip = CarMove;
                    CAR_MOVE.audio.loop = true;
                    CAR_MOVE.audio.Play();
                }

                break;

            case STATE_AUDIO_NAME.CAR_START_NOR:
                if (GlobalDefine.PhoneLevel < 0)
                    return;
                CAR_START_NOR.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                CAR_START_NOR.audio.clip = CarStartNor;
                CAR_START_NOR.audio.loop = false;
                CAR_START_NOR.audio.Play();
                break;

            case STATE_AUDIO_NAME.CAR_START_NB:
                if (GlobalDefine.PhoneLevel < 0)
                    return;
                CAR_START_NB.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                CAR_START_NB.audio.clip = CarStartNB;
                CAR_START_NB.audio.loop = false;
                CAR_START_NB.audio.Play();
                break;

            case STATE_AUDIO_NAME.CAR_SUSPENSION:
                //播放汽车悬挂音 13
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                CAR_SUSPENSION.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                CAR_SUSPENSION.audio.clip = CarSuspension;
                CAR_SUSPENSION.audio.loop = false;
                CAR_SUSPENSION.audio.Play();
                break;

            case STATE_AUDIO_NAME.WHEEL_COLLISION:
                //播放轮胎磨损音 14
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                WHEEL_COLLISION.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                WHEEL_COLLISION.audio.clip = WheelCollision;
                WHEEL_COLLISION.audio.loop = false;
                WHEEL_COLLISION.audio.Play();
                break;

            case STATE_AUDIO_NAME.WHEEL_BREAK:
                //播放轮胎爆轮音效 15
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                WHEEL_BREAK.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                WHEEL_BREAK.audio.clip = WheelBreak;
                WHEEL_BREAK.audio.loop = false;
                WHEEL_BREAK.audio.Play();
                break;

            case STATE_AUDIO_NAME.EAT_STAR_BGM:
                //播放吸星音效 16
                EAT_STAR_BGM.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                EAT_STAR_BGM.audio.clip = EatStar;
                EAT_STAR_BGM.audio.loop = false;
                EAT_STAR_BGM.audio.Play();
                break;

            case STATE_AUDIO_NAME.ROCKET_NEAR:
                //播放近距离导弹音效 17
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                ROCKET_NEAR.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                ROCKET_NEAR.audio.clip = RocketNear;
                ROCKET_NEAR.audio.loop = false;
                ROCKET_NEAR.audio.Play();
                break;

            case STATE_AUDIO_NAME.ROCKET_MID:
                //播放中距离导弹音效 18
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                ROCKET_MID.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                ROCKET_MID.audio.clip = RocketMid;
                ROCKET_MID.audio.loop = false;
                ROCKET_MID.audio.Play();
                break;

            case STATE_AUDIO_NAME.ROCKET_FAR:
                //播放远距离导弹音效 19
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                ROCKET_FAR.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                ROCKET_FAR.audio.clip = RocketFar;
                ROCKET_FAR.audio.loop = false;
                ROCKET_FAR.audio.Play();
                break;

            case STATE_AUDIO_NAME.NITRO_NOR:
                //播放NITRO音效 20
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                NITRO_NOR.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                NITRO_NOR.audio.clip = NitroNOR;
                NITRO_NOR.audio.loop = false;
                NITRO_NOR.audio.Play();
                break;

            case STATE_AUDIO_NAME.NITRO_NB:
                //播放NITRO音效 21
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                NITRO_NB.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                NITRO_NB.audio.clip = NitroNB;
                NITRO_NB.audio.loop = false;
                NITRO_NB.audio.Play();
                break;

            // Wind loops indefinitely. stopSound handles only CAR_MOVE, so this loop is not
            // stopped through that method.
            case STATE_AUDIO_NAME.WIND_BGM:
                //播放WIND音效 22
                if (GlobalDefine.PhoneLevel < 1)
                    return;
                WIND_BGM.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                WIND_BGM.audio.clip = WindBgm;
                WIND_BGM.audio.loop = true;
                WIND_BGM.audio.Play();
                break;

            case STATE_AUDIO_NAME.CAR_COLLISION:
                //播放车辆碰撞音效 23
                if (GlobalDefine.PhoneLevel < 0)
                    return;
                CAR_COLLISION.audio.volume = PlayData.SettingSound / PlayData.MaxSound;
                // Every collision forces pitch 2.5, and that pitch stays set on this source
                // afterwards.
                CAR_COLLISION.audio.pitch = 2.5f;
                CAR_COLLISION.audio.clip = CarCollision;
                CAR_COLLISION.audio.loop = false;
                CAR_COLLISION.audio.Play();
                break;
        }
    }

    //	外界调用接口2 停止指定种类的声音
    public void stopSound(STATE_AUDIO_NAME soundType)
    {

        // Only CAR_MOVE is handled; other values are ignored. Nulling the clip re-arms the null
        // check in playSound so the engine loop can start again.
        switch (soundType)
        {
            case STATE_AUDIO_NAME.CAR_MOVE:
                CAR_MOVE.audio.Stop();
                CAR_MOVE.audio.clip = null;
                break;
            default:
                break;
        }
    }
}

/*
 * Sets up one stage tile on the desert selection screen; the tile's object name is its stage
 * number n, parsed as an integer. Setup turns the ground child into a button whose sign is n+63
 * and hides the lock when the stage is open. It shows a copper or silver grade from
 * PlayData.LevelAchieve and frames the tile that matches PlayData.LevelLock[0], making it the
 * current stage. Pressing an unlocked tile clears every frame under the parent, frames the tile
 * and stores tempNumber in PlayData.GuanQiaNumber.
 */
using UnityEngine;

public class DesertGuanQiaCT : BaseUILogic {
    
    public static DesertGuanQiaCT instance;

    private GUITexture Lock;
    private GUITexture Grade;
    private GUITexture Kuang;
    /// <summary>
    /// Stage number of the last matched sign; it keeps its previous value when a sign matches no
    /// case.
    /// </summary>
    private int tempNumber = 1;

    public ClickButton guanqiaButton;
    private const string ZHUTI_GROUND = "xuanzhutiground";
    private const string LOCK_GROUND = "xuanlockground";
    private const string GRADE_GROUND = "xuangrade";
    private const string XUAN_KUANG = "xuankuang";

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.name.ToLower().Equals(ZHUTI_GROUND))
            {
                guanqiaButton = child.gameObject.AddComponent<ClickButton>();
                // The tile name must parse as an integer, or int.Parse throws; a tile named 5 gets
                // sign 68.
                guanqiaButton.sign = (int.Parse(transform.name) + 63);
                commonButtonSet(guanqiaButton);
            }
            if (child.name.ToLower().Equals(LOCK_GROUND))
            {
                Lock = child.GetComponent<GUITexture>();
                // Index 0 of LevelLock and LevelAchieve holds this desert set. With LevelLock[0] =
                // 4, tiles 1 to 4 lose their lock and tile 5 onward keep it.
                if(PlayData.LevelLock[0] >= int.Parse(transform.name))
                {                    
                    Lock.enabled = false;
                }
            }
            if (child.name.ToLower().Equals(GRADE_GROUND))
            {
                Grade = child.GetComponent<GUITexture>();
                // Tile n reads column n-1. A value of 3 leaves whatever texture the child already
                // has, and any value outside 1 to 3 hides the grade.
                if(PlayData.LevelAchieve[0, int.Parse(transform.name) - 1] == 1)
                {
                    Grade.texture = Resources.Load("Texture/grade_copper") as Texture;                    
                }
                else if (PlayData.LevelAchieve[0, int.Parse(transform.name) - 1] == 2)
                {
                    Grade.texture = Resources.Load("Texture/grade_silver") as Texture;
                }
                else if (PlayData.LevelAchieve[0, int.Parse(transform.name) - 1] == 3)
                {
                }
                else
                {
                    Grade.enabled = false;
                }
            }
            if (child.name.ToLower().Equals(XUAN_KUANG))
            {
                Kuang = child.GetComponent<GUITexture>();
                Kuang.enabled = false;
                // Only the tile whose number equals LevelLock[0] starts framed, and it also
                // becomes the selected stage, so the newest open stage is preselected.
                if(int.Parse(transform.name) == PlayData.LevelLock[0])
                {
                    Kuang.enabled = true;
                    PlayData.GuanQiaNumber = int.Parse(transform.name);
                }
            }                       
        }

    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        // Maps the button's sign to stage numbers 1 to 16.
        switch (obj.sign)
        {
            case UiNumber.DESERT_1:
                tempNumber = 1;
                break;
            case UiNumber.DESERT_2:
                tempNumber = 2;
                break;
            case UiNumber.DESERT_3:
                tempNumber = 3;
                break;
            case UiNumber.DESERT_4:
                tempNumber = 4;
                break;

            case UiNumber.DESERT_5:
                tempNumber = 5;
                break;
            case UiNumber.DESERT_6:
                tempNumber = 6;
                break;
            case UiNumber.DESERT_7:
                tempNumber = 7;
                break;    
            case UiNumber.DESERT_8:
                tempNumber = 8;
                break;

            case UiNumber.DESERT_9:
                tempNumber = 9;
                break;
            case UiNumber.DESERT_10:
                tempNumber = 10;
                break;
            case UiNumber.DESERT_11:
                tempNumber = 11;
                break;
            case UiNumber.DESERT_12:
                tempNumber = 12;
                break;

            case UiNumber.DESERT_13:
                tempNumber = 13;
                break;
            case UiNumber.DESERT_14:
                tempNumber = 14;
                break;
            case UiNumber.DESERT_15:
                tempNumber = 15;
                break;
            case UiNumber.DESERT_16:
                tempNumber = 16;
                break;
        }        
        // All frames under the parent are cleared when this tile is unlocked; a locked tile keeps
        // the current selection on screen, as GuanQiaNumber stays the same.
        foreach (Transform child in transform.parent.GetComponentsInChildren<Transform>())
        {
            if (child.name.ToLower().Equals(XUAN_KUANG) && Lock.enabled == false)
            {
                child.GetComponent<GUITexture>().enabled = false;

            }

        }
        if(Lock.enabled == false)
        {
            // Enables the Kuang of the DesertGuanQiaCT on the button's parent and selects
            // tempNumber. A locked tile changes nothing and plays no sound.
            obj.transform.parent.GetComponent<DesertGuanQiaCT>().Kuang.enabled = true;
            PlayData.GuanQiaNumber = tempNumber;
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
        }
        
        return true;
    }

    /// <summary>
    /// Selection happens on touch alone, so leave, tap, drag and Update have no work to do.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj)
    {
    }

    public override void commonTapButton(BaseButton obj)
    {
    }

    public override void commonDragButton(BaseButton obj)
    {
    }

    void Update()
    {
    } 

}

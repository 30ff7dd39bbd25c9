/*
 * Sets up one level-selection tile whose GameObject name is its level number, using saved PlayData
 * values to show or hide its lock, grade badge and selection frame. findTransform attaches a
 * ClickButton to the tile background and caches the child GUITextures. The tile whose number
 * equals PlayData.LevelLock[1] starts framed and writes its number to PlayData.GuanQiaNumber. On
 * touch, commonTouchButton maps the button sign to a level number, clears the frames of the tiles
 * under the same parent, and frames the touched tile, but only while this tile's lock is hidden.
 */
using UnityEngine;
using System;

public class PolarGuanQiaCT : BaseUILogic {

    // button name
    private const string ZHUTI_GROUND = "xuanzhutiground";
    private const string LOCK_GROUND = "xuanlockground";
    private const string GRADE_GROUND = "xuangrade";
    private const string XUAN_KUANG = "xuankuang";

    /// <summary>
    /// Each tile's findTransform overwrites this, so with several tiles it refers to the last one
    /// set up.
    /// </summary>
    public static PolarGuanQiaCT instance;

    // ClickButton
    public ClickButton guanqiaButton;

    // GUITexture
    private GUITexture Zhuti;
    private GUITexture Lock;
    private GUITexture Grade;
    private GUITexture Kuang;

    // temp
    int tempNumber;


    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);

        // Children are matched by lower-cased name, so child names must equal these constants
        // ignoring case; the list also contains this transform itself.
        foreach(Transform t in GetComponentsInChildren<Transform>())
        {
            if(t.name.ToLower().Equals(ZHUTI_GROUND))
            {
                guanqiaButton = t.gameObject.AddComponent<ClickButton>();
                // The sign comes from the tile's own name, e.g. a tile named "3" gets 102; the
                // name must parse as an integer or int.Parse throws.
                guanqiaButton.sign = int.Parse(transform.name) + 99;
                commonButtonSet(guanqiaButton);
                Zhuti = t.GetComponent<GUITexture>();
            }
            if (t.name.ToLower().Equals(LOCK_GROUND))
            {
                Lock = t.GetComponent<GUITexture>();
                // The lock is hidden when LevelLock[1] is at least this tile's number, e.g. a
                // value of 4 hides it on tiles 1 to 4 and keeps it on tile 5.
                if (PlayData.LevelLock[1] >= int.Parse(transform.name))
                {
                    Lock.enabled = false;
                }
            }
            if(t.name.ToLower().Equals(GRADE_GROUND))
            {
                Grade = t.GetComponent<GUITexture>();
                // The second index is zero-based, hence the -1: tile "1" reads LevelAchieve[1, 0].
                // Value 1 loads copper, 2 silver, 3 keeps the texture already assigned, and any
                // other value hides the badge.
                if (PlayData.LevelAchieve[1, int.Parse(transform.name) - 1] == 1)
                {
                    Grade.texture = Resources.Load("Texture/grade_copper") as Texture;
                }
                else if (PlayData.LevelAchieve[1, int.Parse(transform.name) - 1] == 2)
                {
                    Grade.texture = Resources.Load("Texture/grade_silver") as Texture;
                }
                else if (PlayData.LevelAchieve[1, int.Parse(transform.name) - 1] == 3)
                {
                }
                else
                {
                    Grade.enabled = false;
                }
            }
            if (t.name.ToLower().Equals(XUAN_KUANG))
            {
                Kuang = t.GetComponent<GUITexture>();
                // Every frame starts hidden; only the tile equal to LevelLock[1] shows one and
                // becomes the preselected level.
                Kuang.enabled = false;

                if (int.Parse(transform.name) == PlayData.LevelLock[1])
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
        // Signs POLAR_1 to POLAR_16 map to levels 1 to 16.
        switch(obj.sign)
        {
                 // guanqia button 
            case UiNumber.POLAR_1: tempNumber = 1;
                      break;
            case UiNumber.POLAR_2: tempNumber = 2;
                      break;
            case UiNumber.POLAR_3: tempNumber = 3;
                      break;
            case UiNumber.POLAR_4: tempNumber = 4;
                      break;
            case UiNumber.POLAR_5: tempNumber = 5;
                      break;
            case UiNumber.POLAR_6: tempNumber = 6;
                      break;
            case UiNumber.POLAR_7: tempNumber = 7;
                      break;
            case UiNumber.POLAR_8: tempNumber = 8;
                      break;
            case UiNumber.POLAR_9: tempNumber = 9;
                      break;
            case UiNumber.POLAR_10: tempNumber = 10;
                      break;
            case UiNumber.POLAR_11: tempNumber = 11;
                      break;
            case UiNumber.POLAR_12: tempNumber = 12;
                      break;
            case UiNumber.POLAR_13: tempNumber = 13;
                      break;
            case UiNumber.POLAR_14: tempNumber = 14;
                      break;
            case UiNumber.POLAR_15: tempNumber = 15;
                      break;
            case UiNumber.POLAR_16: tempNumber = 16;
                      break;
        }
        
        // Searching from the parent clears the frames of all sibling tiles, so at most one stays
        // selected; a locked tile clears none.
        foreach (Transform t in transform.parent.GetComponentsInChildren<Transform>())
        {
            if (t.name.ToLower().Equals(XUAN_KUANG) && Lock.enabled == false)
            {
                t.GetComponent<GUITexture>().enabled = false;
            }
        }
        // A locked tile shows no frame and leaves GuanQiaNumber and its frame unchanged.
        if (Lock.enabled == false)
        {
            // Looks up the PolarGuanQiaCT on the touched button's parent transform and shows that
            // component's frame.
            obj.transform.parent.GetComponent<PolarGuanQiaCT>().Kuang.enabled = true;
            PlayData.GuanQiaNumber = tempNumber;
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
        }
        // Returns true whether or not the tile is locked.
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
       
    }

    public override void commonTapButton(BaseButton obj)
    {
        
    }
    
    public override void commonDragButton(BaseButton obj)
    {
       
    }

	void Update () {
	
	}
}

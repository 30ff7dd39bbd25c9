/*
 * Each instance is one stage card on the stage-selection screen, and the card's GameObject name is
 * its stage number. findTransform makes the white background child into a ClickButton, then sets
 * the lock, medal and frame textures from row 2 of PlayData. Touching an unlocked card clears the
 * frame on every card under the same parent, shows this card's frame and stores the stage number
 * in PlayData.GuanQiaNumber. The tap, leave and drag handlers do nothing.
 */
using UnityEngine;


public class BattleGuanQiaCT : BaseUILogic
{
    //上面是要显示的固定格式的名字
    private const string ZHUTI_GROUND = "xuanzhutiground";
    private const string LOCK_GROUND = "xuanlockground";
    private const string GRADE_GROUND = "xuangrade";
    private const string XUAN_KUANG = "xuankuang";
	/// <summary>
	/// This static field is overwritten by each card that runs findTransform, so it ends up holding
	/// the last one.
	/// </summary>
	public static BattleGuanQiaCT instance;

    public ClickButton guanqiaButton;
    private GUITexture Zhuti;
    private GUITexture Lock;
    private GUITexture Grade;
    private GUITexture Kuang;
    /// <summary>
    /// start:开始方法，完成两件事：1、查找物体transform信息2、给物体添加各种脚本
    /// </summary>
    private void Start()
    {
        init();
    }
    
    /// <summary>
    /// commonTouchButton's switch sets this field; if the sign matches no case, the field keeps its
    /// previous value.
    /// </summary>
    int tempNumber;
    /// <summary>
    /// 查找transform
    /// </summary>
    public override void findTransform()
    {
		instance=this;
        // The hierarchy is activated before searching, because GetComponentsInChildren with no
        // argument skips inactive children.
        gameObject.SetActiveRecursively(true);

        Transform[] allTransform = GetComponentsInChildren<Transform>();//查找所有ui下的物体
        foreach (Transform tempforTransform in allTransform)//遍历所有物体
        {
            if (tempforTransform.name.ToLower().Equals(ZHUTI_GROUND))//第一个是白底
            {
                guanqiaButton = tempforTransform.gameObject.AddComponent<ClickButton>();
                // A card named "5" gets sign 86. int.Parse throws if the card's name is not an
                // integer.
                guanqiaButton.sign = int.Parse(transform.name)+81;
                commonButtonSet(guanqiaButton);
                Zhuti = tempforTransform.GetComponent<GUITexture>();
            }

            if (tempforTransform.name.ToLower().Equals(LOCK_GROUND))
            {
                Lock = tempforTransform.GetComponent<GUITexture>();
                // The lock texture is hidden when LevelLock[2] is at least the stage number. With
                // LevelLock[2]=4, stages 1 to 4 open and stage 5 stays locked.
                if (PlayData.LevelLock[2] >= int.Parse(transform.name))
                {
                    Lock.enabled = false;
                }
            }

            if (tempforTransform.name.ToLower().Equals(GRADE_GROUND))
            {
                Grade = tempforTransform.GetComponent<GUITexture>();
                // LevelAchieve is indexed by stage number minus one, so card "1" reads column 0. A
                // value of 1 loads copper, 2 loads silver, 3 keeps the texture already on the
                // object, and anything else hides the medal.
                if (PlayData.LevelAchieve[2, int.Parse(transform.name) - 1] == 1)
                {
					Grade.texture = Resources.Load("Texture/grade_copper") as Texture;
                }
                else if (PlayData.LevelAchieve[2, int.Parse(transform.name) - 1] == 2)
                {
					Grade.texture = Resources.Load("Texture/grade_silver") as Texture;
                }
                else if (PlayData.LevelAchieve[2, int.Parse(transform.name) - 1] == 3)
                {
                }
                else
                {
                    Grade.enabled = false;
                }
            }

            if (tempforTransform.name.ToLower().Equals(XUAN_KUANG))
            {
                Kuang = tempforTransform.GetComponent<GUITexture>();
                Kuang.enabled = false;
                // The frame starts shown only on the card whose number equals LevelLock[2], and
                // that card's number also becomes the preselected GuanQiaNumber.
                if (int.Parse(transform.name) == PlayData.LevelLock[2])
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

    /// <summary>
    /// commonTouchButton:触碰Button公共方法COMMON_START
    /// </summary>
    /// <returns>bool</returns>
    /// <remarks>引用BaseUILogic中的变量及接口，完成UI特定功能</remarks>
    public override bool commonTouchButton(BaseButton obj)
    {
        // This maps the button's sign back to a stage number from 1 to 16 through the
        // UiNumber.BATTLE_ constants.
        switch (obj.sign)
        {

            case UiNumber.BATTLE_1:
                tempNumber = 1;
                break;
            case UiNumber.BATTLE_2:
                tempNumber = 2;
                break;
            case UiNumber.BATTLE_3:
                tempNumber = 3;
                break;
            case UiNumber.BATTLE_4:
                tempNumber = 4;
                break;
            case UiNumber.BATTLE_5:
                tempNumber = 5;
                break;
            case UiNumber.BATTLE_6:
                tempNumber = 6;
                break;
            case UiNumber.BATTLE_7:
                tempNumber = 7;
                break;
            case UiNumber.BATTLE_8:
                tempNumber = 8;
                break;
            case UiNumber.BATTLE_9:
                tempNumber = 9;
                break;
            case UiNumber.BATTLE_10:
                tempNumber = 10;
                break;
            case UiNumber.BATTLE_11:
                tempNumber = 11;
                break;
            case UiNumber.BATTLE_12:
                tempNumber = 12;
                break;
            case UiNumber.BATTLE_13:
                tempNumber = 13;
                break;
            case UiNumber.BATTLE_14:
                tempNumber = 14;
                break;
            case UiNumber.BATTLE_15:
                tempNumber = 15;
                break;
            case UiNumber.BATTLE_16:
                tempNumber = 16;
                break;
        }
        // Searches from the parent so the frame on every sibling stage card is cleared, not just
        // this one; a locked stage clears none.
        Transform[] allTransform = transform.parent.GetComponentsInChildren<Transform>();//查找所有ui下的物体
        foreach (Transform tempforTransform in allTransform)//遍历所有物体
        {
            if (tempforTransform.name.ToLower().Equals(XUAN_KUANG) && !Lock.enabled)
            {
                tempforTransform.GetComponent<GUITexture>().enabled = false;

            }
        }

        // Locked stages select nothing and keep the current highlight.
        if (!Lock.enabled)
        {
            // The delegate was bound by this card's findTransform, so Lock is this card's lock.
            // The frame to show is found through the touched button's parent.
            obj.transform.parent.GetComponent<BattleGuanQiaCT>().Kuang.enabled = true;
            PlayData.GuanQiaNumber = tempNumber;
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
        }

        // The method returns true whether or not the stage was locked.
        return true;
    }
    /// <summary>
    /// commonLeaveButton:离开Button公共方法
    /// </summary>
    /// <remarks>引用BaseUILogic中的变量及接口，完成UI特定功能</remarks>
    public override void commonLeaveButton(BaseButton obj)
    {
    }

    /// <summary>
    /// commonTapButton:提交Button公共方法
    /// </summary>
    /// <remarks>引用BaseUILogic中的变量及接口，完成UI特定功能</remarks>
    public override void commonTapButton(BaseButton obj)
    {
    }
    /// <summary>
    /// commonDragButton:拖动Button公共方法
    /// </summary>
    /// <remarks>引用BaseUILogic中的变量及接口，完成UI特定功能</remarks>
    public override void commonDragButton(BaseButton obj)
    {

    }


	void Update () 
    {

		
		 
	}
    
}

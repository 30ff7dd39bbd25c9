/*
 * Drives one level card in the grass map's level strip. findTransform walks the card's children.
 * It turns the background into a ClickButton whose sign is the card's numeric name plus 117, and
 * it sets the lock, grade and selection-frame textures from row 3 of PlayData. Touching a card
 * maps its sign to a level number from 1 to 16. It clears the frames on sibling cards and, if this
 * card is unlocked, shows its frame, stores the number in PlayData.GuanQiaNumber and plays a click
 * sound. The static instance points at whichever card last ran findTransform.
 */
using System;
using UnityEngine;

public class GrassGuanQiaCT : BaseUILogic {
	
	//公用函数 ************ 开始
	private const string ZHUTI_GROUND = "xuanzhutiground";
	private const string LOCK_GROUND = "xuanlockground";
	private const string GRADE_GROUND = "xuangrade";
	private const string XUAN_KUANG = "xuankuang";
	//公用函数 ************ 结束
	
	//*******************引用变量   开始
	public static GrassGuanQiaCT instance; 
	//*******************引用变量  结束
	
	//*******************按钮   开始
	public ClickButton guanqiaButton;
	//*******************按钮  结束
	//加载命令图片
	private GUITexture Zhuti;
	private GUITexture Lock;
	private GUITexture Grade;
	private GUITexture Kuang;
	private int tempNumber = 0;
	// Use this for initialization
	void Start () {
        init();
	}
    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
			if (child.name.ToLower().Equals (ZHUTI_GROUND)) 
			{
				//设置按钮
				guanqiaButton = child.gameObject.AddComponent<ClickButton>();
				// The card's GameObject name must parse as an integer; card "3" gets sign 120,
				// which commonTouchButton looks up among the UiNumber.GRASS_ cases.
				guanqiaButton.sign = int.Parse(transform.name) + 117;
				commonButtonSet(guanqiaButton);
				Zhuti = child.GetComponent<GUITexture>();
			}            
			if (child.name.ToLower().Equals( LOCK_GROUND)) 
			{
				Lock = child.GetComponent<GUITexture>();
				// The lock icon is hidden when the card number is at most PlayData.LevelLock[3];
				// with a value of 5, cards 1 to 5 show no lock.
				if(PlayData.LevelLock[3] >= int.Parse(transform.name)){
				Lock.enabled = false;
				}
			}  
			if (child.name.ToLower().Equals( GRADE_GROUND)) 
			{
				Grade = child.GetComponent<GUITexture>();
				// LevelAchieve is indexed by card number minus one: 1 shows copper, 2 shows
				// silver, 3 leaves the texture already on the object, and any other value hides
				// the grade.
				if(PlayData.LevelAchieve[3,int.Parse(transform.name)-1] ==1)
					Grade.texture = Resources.Load ("Texture/grade_copper") as Texture;
				else if(PlayData.LevelAchieve[3,int.Parse(transform.name)-1] ==2)
					Grade.texture = Resources.Load ("Texture/grade_silver") as Texture;
				else if(PlayData.LevelAchieve[3,int.Parse(transform.name)-1] ==3)
					    continue;
				else
				    Grade.enabled = false;
			}
			if (child.name.ToLower().Equals(XUAN_KUANG))
			{
				Kuang = child.GetComponent<GUITexture>();
				Kuang.enabled = false;
				// Only the card whose number equals LevelLock[3] starts framed, and it seeds
				// PlayData.GuanQiaNumber so that this level is preselected.
				if(int.Parse(transform.name) == PlayData.LevelLock[3])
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
        // A sign outside these cases leaves tempNumber at its previous value.
        switch (obj.sign)
        {
            case UiNumber.GRASS_1:  //点击选择地图1
				tempNumber = 1;
                break;
			case UiNumber.GRASS_2:  //点击选择地图2
				tempNumber = 2;
                break;
			case UiNumber.GRASS_3:  //点击选择地图3
				tempNumber = 3;
                break;
			case UiNumber.GRASS_4:  //点击选择地图4
				tempNumber = 4;
                break;
			case UiNumber.GRASS_5:  //点击选择地图5
				tempNumber = 5;
                break;
			case UiNumber.GRASS_6:  //点击选择地图6
				tempNumber = 6;
                break;
			case UiNumber.GRASS_7:  //点击选择地图7
				tempNumber = 7;
                break;
			case UiNumber.GRASS_8:  //点击选择地图8
				tempNumber = 8;
                break;
			case UiNumber.GRASS_9:  //点击选择地图9
				tempNumber = 9;
                break;
			case UiNumber.GRASS_10:  //点击选择地图10
				tempNumber = 10;
                break;
			case UiNumber.GRASS_11:  //点击选择地图11
				tempNumber = 11;
                break;
			case UiNumber.GRASS_12:  //点击选择地图12
				tempNumber = 12;
                break;
			case UiNumber.GRASS_13:  //点击选择地图13
				tempNumber = 13;
                break;
			case UiNumber.GRASS_14:  //点击选择地图14
				tempNumber = 14;
                break;
			case UiNumber.GRASS_15:  //点击选择地图15
				tempNumber = 15;
                break;
			case UiNumber.GRASS_16:  //点击选择地图16
				tempNumber = 16;
                break;
        }
		// Looks through the parent's children, so frames on all sibling cards are cleared,
		// including locked ones; touching a locked card clears none.
		foreach (Transform child in transform.parent.GetComponentsInChildren<Transform>())//所有卡片选择框取消
		{
			if (child.name.ToLower().Equals (XUAN_KUANG) && Lock.enabled == false)
			{
				child.GetComponent<GUITexture>().enabled = false;
			}
		}
		if(Lock.enabled == false)
		{
			// The frame is taken from the GrassGuanQiaCT on the touched button's parent, which is
			// the card that owns the button.
			obj.transform.parent.GetComponent<GrassGuanQiaCT>().Kuang.enabled = true;
			PlayData.GuanQiaNumber = tempNumber;	
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);		
		
		}

        return true;
    }
    /// <summary>
    /// Leave, tap and drag events do nothing for cards; selection happens entirely on touch.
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

    

    // Update is called once per frame
    void Update()
    {
    }
}

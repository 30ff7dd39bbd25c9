/*
 * Makes the child object named "upgradeground" into a click button. When that button is tapped, it
 * opens the car upgrade screen and destroys this object along with whichever of the desert, polar,
 * battle or grass level screens currently exist. findTransform wires the button through
 * commonButtonSet, and the three handler overrides find it by its UiNumber sign.
 */
using UnityEngine;

/// 车库里的车子的UI按钮逻辑处理
/// 应用对象：  车库
/// 功能描述：  1、点击升级按钮，弹出升级界面
public class GarageCar : BaseUILogic
{   
    // 类成员
    public static GarageCar instance;
	
	// 对象成员
    public ClickButton upgradeButton;
	
	// 参数成员
    private const string UPGRADE_GROUND = "upgradeground";

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        instance = this;
        // The whole hierarchy is activated first because GetComponentsInChildren without arguments
        // skips inactive objects, so an inactive "upgradeground" child would never be found.
        gameObject.SetActiveRecursively(true);
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            // Names are lowercased before comparing, so the match ignores case; every child with
            // this name gets its own ClickButton, and the field keeps the last one.
            if (child.name.ToLower().Equals(UPGRADE_GROUND))
            {
                upgradeButton = child.gameObject.AddComponent<ClickButton>();
                upgradeButton.sign = UiNumber.GARAGE_CAR_UPGRADE;
                commonButtonSet(upgradeButton);
            }

        }
    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);

        commonCubeButtonAnimationSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.GARAGE_CAR_UPGRADE:
                // The IsPlaying check keeps a repeated touch from restarting the press animation
                // mid-play; the method returns true for every sign.
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                break;
        }

        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {

            case UiNumber.GARAGE_CAR_UPGRADE:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
                {
                    obj.animation.Play(obj.unPressAnimationStr);
                }
                break;
        }
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.GARAGE_CAR_UPGRADE:

                // Each level screen is destroyed only when its static instance is non-null, so any
                // subset of them may be present when the upgrade screen opens.
                GameObject CarUpgradeUI = GameObject.Instantiate(UIshowCT.instance.CarUpgradeUI) as GameObject;

                // 把它在现实出现时把其他UI界面销毁，再设置其他UI界面不会显示
                if (DesertUI.instance != null)
                {
                   Destroy( DesertUI.instance.gameObject);
                }
                if (PolarUI.instance != null)
                {
                    Destroy(PolarUI.instance.gameObject);
                }
                if (BattleUI.instance != null)
                {
                   Destroy( BattleUI.instance.gameObject);
                }
                if (GrassUI.instance != null)
                {
                    Destroy(GrassUI.instance.gameObject);
                }
     
                 Destroy(gameObject);
                
                break;
        }
    }

    public override void commonDragButton(BaseButton obj)
    {
    }
    
    void Update()
    {
	}
}

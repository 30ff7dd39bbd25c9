/*
 * This is the base for screen controllers that turn child objects into buttons. Start in a
 * subclass calls init, and init calls the subclass's findTransform. findTransform attaches buttons
 * and passes each one to commonClickButtonDelegateSet, which routes touch, tap, leave and drag to
 * the subclass's four common handlers. commonCubeButtonAnimationSet can additionally give a button
 * the four cube press clips under fixed names, so handlers can play them through the name fields
 * on the button.
 */
using UnityEngine;

/// <summary>
/// cubeButton动画字符串及公共按钮方法
/// 动态UI由碰撞盒、UI父物体、动态UI贴图父物体 三部分组成
///流程为： 子类:init()->基类:init()->子类:findTransform()->公共方法(公共方法中处理公有的方法)
/// </summary>
public abstract class BaseUILogic : MonoBehaviour
{
    /// <summary>
    /// Each name is both written to the button and used as the clip key in AddClip, so
    /// Play(pressAnimationStr) finds the clip added under that name.
    /// </summary>
    public const string cubePressAnimationStr = "CubeButtonpress";
    public const string cubeUnPressAnimationStr = "CubeButtonUnpress";
    public const string cubeBackPressAnimationStr = "CubeButtonBackpress";
    public const string cubeBackUnPressAnimationStr = "CubeButtonBackUnpress";
    /// <summary>
    /// These clips are set in the inspector and passed to AddClip unchanged.
    /// </summary>
    public AnimationClip cubePress;
    public AnimationClip cubeUnpress;
    public AnimationClip cubeBackPress;
    public AnimationClip cubeBackUnpress;


    //查找动态UI的物体;
    //U动态UI由碰撞盒、UI父物体、动态UI贴图父物体 三部分组成
    public abstract void findTransform();//抽象方法

    public abstract bool commonTouchButton(BaseButton obj);//公共触碰方法

    public abstract void commonLeaveButton(BaseButton obj);//公共离开方法

    public abstract void commonTapButton(BaseButton obj);//公共点击方法

    public abstract void commonDragButton(BaseButton obj);//公共拖动方法

    public void init()
    {
        findTransform();
    }
	public void commonCubeButtonAnimationSet(BaseButton baseButton)
	{
		baseButton.pressAnimationStr = cubePressAnimationStr;
		baseButton.unPressAnimationStr = cubeUnPressAnimationStr;
		baseButton.backPressAnimationStr = cubeBackPressAnimationStr;
		baseButton.backUnPressAnimationStr = cubeBackUnPressAnimationStr;
		
		Animation temp;
		// An existing Animation component is reused, so a second call does not add another one.
		// Setting playAutomatically to false keeps the button still until a handler plays a clip.
		temp = baseButton.gameObject.GetComponent<Animation>();
		if (temp == null)
		{
			temp = baseButton.gameObject.AddComponent<Animation>();
		}
		temp.playAutomatically = false;
		baseButton.gameObject.animation.AddClip(cubePress, cubePressAnimationStr);
		baseButton.gameObject.animation.AddClip(cubeUnpress, cubeUnPressAnimationStr);
		baseButton.gameObject.animation.AddClip(cubeBackPress, cubeBackPressAnimationStr);
		baseButton.gameObject.animation.AddClip(cubeBackUnpress, cubeBackUnPressAnimationStr);
	}
    public void commonClickButtonDelegateSet(BaseButton baseButton)
    {
        // All buttons of one screen share these four handlers, which branch on obj.sign.
        baseButton.touchDelegate = commonTouchButton;
        baseButton.clickDelegate = commonTapButton;
        baseButton.leaveDelegate = commonLeaveButton;
        baseButton.dragDelegate = commonDragButton;
    }



}

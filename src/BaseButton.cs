/*
 * Holds a GUITexture button's screen rectangle, a touch state, an integer sign, animation clip
 * names and four callback delegates. A BaseUILogic subclass fills in the delegates and then tells
 * its buttons apart by sign.
 */
using UnityEngine;

public class BaseButton : MonoBehaviour
{
	public enum ButtonState
	{
		WAIT=0,
		TOUCH,
		MOVE,
		CLICK,
		DRAG,
	}
	
	public ButtonState oldState=ButtonState.WAIT;
	public ButtonState newState=ButtonState.WAIT;
	public bool isTouch=false;
	
	public int sign;
	
	public string backPressAnimationStr=null;
	public string backUnPressAnimationStr=null;
	public string pressAnimationStr=null;
	public string unPressAnimationStr=null;
	
	public delegate bool touchButton(BaseButton obj);	//检测到触摸到时触发事件
	public delegate void clickButton(BaseButton obj);	//检测到轻击时触发事件
	public delegate void leaveButton(BaseButton obj);	//检测到离开时触发事件
	public delegate void dragButton(BaseButton obj);	//检测到拖动触发事件
	
	public touchButton touchDelegate=null;
	public clickButton clickDelegate=null;
	public leaveButton leaveDelegate=null;
	public dragButton dragDelegate=null;
	
	public Rect rect;		//按钮的矩形范围
	
	void Awake()
	{
		// GetScreenRect can report a negative width or height. Flipping the sign and moving the
		// origin back keeps xMin below xMax: for example, x=100, width=-40 becomes x=60, width=40.
		rect=guiTexture.GetScreenRect();
		if (rect.width<0)
		{
			rect.width=-rect.width;
			rect.x-=rect.width;
		}
		if (rect.height<0)
		{
			rect.height=-rect.height;
			rect.y-=rect.height;
		}
	}

	//判断触摸的位置是否在按钮内
	public bool inArea(Vector2 position)
	{
		// The comparisons are strict, so a touch exactly on an edge counts as outside the button.
		return position.x>rect.xMin&&position.x<rect.xMax
			&&position.y>rect.yMin&&position.y<rect.yMax;
	}
}

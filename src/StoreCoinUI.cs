/*
 * Runs the coin store overlay. While it is open it sets canTouch to true on GarageUI and
 * CarUpgradeUI, when they exist, and sets the scene camera's canMove to true. Done or Escape sets
 * all three back to false and destroys the panel. Named children become a Done button and six coin
 * buttons. The coin buttons only play the click sound on touch, and a tap on any button whose sign
 * is above 139 starts a billing request.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public class StoreCoinUI : BaseUILogic
{
	
	private const string DONE_GROUND = "doneground";
	private const string COIN1GROUND = "coin1ground";
	private const string COIN2GROUND = "coin2ground";
	private const string COIN3GROUND = "coin3ground";
	private const string COIN4GROUND = "coin4ground";
	private const string COIN5GROUND = "coin5ground";
	private const string COIN6GROUND = "coin6ground";
	
	public static StoreCoinUI instance;
	public ClickButton doneButton;
	public ClickButton coinButton_1;
	public ClickButton coinButton_2;
	public ClickButton coinButton_3;
	public ClickButton coinButton_4;
	public ClickButton coinButton_5;
	public ClickButton coinButton_6;
	
	void Start()
	{
		init();
	}
	
	public override void findTransform ()
	{
		instance = this;
		gameObject.SetActiveRecursively(true);
		SenceShowCamera.instance.canMove = true;
		// Unity's object truth test is used, so screens that are absent or already destroyed are
		// skipped.
		if (GarageUI.instance)
		{
			GarageUI.instance.canTouch = true;
		}
		if (CarUpgradeUI.instance)
		{
			CarUpgradeUI.instance.canTouch = true;
		}
		// Each child's lowercase name is matched; doneground and coin1ground to coin6ground each
		// get a ClickButton with its own sign.
		foreach (Transform tr in GetComponentsInChildren<Transform>())
		{
			if (tr.name.ToLower().Equals(DONE_GROUND))
			{
				doneButton = tr.gameObject.AddComponent<ClickButton>();
				doneButton.sign = UiNumber.STORECOIN_DONE;
				commonButtonSet(doneButton);
			}
			if (tr.name.ToLower().Equals(COIN1GROUND))
			{
				coinButton_1 = tr.gameObject.AddComponent<ClickButton>();
				coinButton_1.sign = UiNumber.STORECOIN_1;
				commonButtonSet(coinButton_1);
			}
			if (tr.name.ToLower().Equals(COIN2GROUND))
			{
				coinButton_2 = tr.gameObject.AddComponent<ClickButton>();
				coinButton_2.sign = UiNumber.STORECOIN_2;
				commonButtonSet(coinButton_2);
			}
			if (tr.name.ToLower().Equals(COIN3GROUND))
			{
				coinButton_3 = tr.gameObject.AddComponent<ClickButton>();
				coinButton_3.sign = UiNumber.STORECOIN_3;
				commonButtonSet(coinButton_3);
			}
			if (tr.name.ToLower().Equals(COIN4GROUND))
			{
				coinButton_4 = tr.gameObject.AddComponent<ClickButton>();
				coinButton_4.sign = UiNumber.STORECOIN_4;
				commonButtonSet(coinButton_4);
			}
			if (tr.name.ToLower().Equals(COIN5GROUND))
			{
				coinButton_5 = tr.gameObject.AddComponent<ClickButton>();
				coinButton_5.sign = UiNumber.STORECOIN_5;
				commonButtonSet(coinButton_5);
			}
			if (tr.name.ToLower().Equals(COIN6GROUND))
			{
				coinButton_6 = tr.gameObject.AddComponent<ClickButton>();
				coinButton_6.sign = UiNumber.STORECOIN_6;
				commonButtonSet(coinButton_6);
			}
		}
	}
	
	public void commonButtonSet(ClickButton clickButton)
	{
		commonClickButtonDelegateSet(clickButton);
		
		commonCubeButtonAnimationSet(clickButton);
	}
	
	/// <summary>
	/// Only Done has a press clip; every listed button plays the click sound. Always returns true.
	/// </summary>
	public override bool commonTouchButton (BaseButton obj)
	{
		if ( obj.sign == UiNumber.STORECOIN_DONE )
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.STORECOIN_1)
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.STORECOIN_2)
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.STORECOIN_3 )
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.STORECOIN_4 )
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.STORECOIN_5 )
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.STORECOIN_6 )
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		
		return true;
	}
	
	/// <summary>
	/// Release clip for Done only; the coin buttons do nothing on leave.
	/// </summary>
	public override void commonLeaveButton (BaseButton obj)
	{
		if ( obj.sign == UiNumber.STORECOIN_DONE )
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
		}
		else if( obj.sign == UiNumber.STORECOIN_1)
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_2)
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_3 )
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_4 )
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_5 )
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_6 )
		{
		}
	}
	
	public override void commonTapButton (BaseButton obj)
	{
		// Done reverses what findTransform set: both screens' canTouch and the camera's canMove go
		// back to false, then the panel is destroyed.
		if ( obj.sign == UiNumber.STORECOIN_DONE )
		{
			if (GarageUI.instance)
			{
				GarageUI.instance.canTouch = false;
			}
			if (CarUpgradeUI.instance)
			{
				CarUpgradeUI.instance.canTouch = false;
			}
			SenceShowCamera.instance.canMove = false;
			Destroy(gameObject);
		}
		else
		if( obj.sign == UiNumber.STORECOIN_1)
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_2)
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_3 )
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_4 )
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_5 )
		{
		}
		else if( obj.sign == UiNumber.STORECOIN_6 )
		{
		}
		// Runs after the branch chain for any sign above 139 and passes sign - 140 as the index,
		// with 1 as the second argument; e.g. sign 142 requests index 2.
		if (obj.sign > 139)
		{
			BillManager.instance.callBilling(obj.sign - 140,1);
		}
	}
	
	public override void commonDragButton (BaseButton obj)
	{
	}
	
	void Update()
	{
		// Escape closes the store exactly as Done does.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (GarageUI.instance)
			{
				GarageUI.instance.canTouch = false;
			}
			if (CarUpgradeUI.instance)
			{
				CarUpgradeUI.instance.canTouch = false;
			}
			SenceShowCamera.instance.canMove = false;
			Destroy(gameObject);
		}
	}
	
}

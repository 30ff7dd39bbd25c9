/*
 * Runs the home screen. findTransform turns named children into the more, reward, sale, settings
 * and start buttons, hides the sale banner and the more-games red marker when their conditions
 * hold, and may open the reward wheel at once. canTouch is set to true when an overlay (wheel,
 * settings, exit) opens; while it is true touches are refused and Escape is ignored, and SheZhiUI
 * sets it back to false. Update refreshes a repeating sale countdown while CarLocked of cars 3 and
 * 5 does not sum to 2.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public class ShouYeUI : BaseUILogic
{
	private const string MORE_GROUND = "moreground";
	private const string REWARD_GROUND = "rewardground";
	private const string SALE_GROUND = "saleground";
	private const string SHEZHI_GROUND = "shezhiground";
	private const string START_GROUND = "startground";
	private const string SALE_WORDS = "salewords";
	private const string SALE = "sale";
	private const string MORE_RED = "morered";
	private string saleTimeText;
	
	public static ShouYeUI instance;
	public ClickButton moreButton;
	public ClickButton rewardButton;
	public ClickButton saleButton;
	public ClickButton shezhiButton;
	public ClickButton startButton;
	
	Transform RewardScale;
	Transform SaleScale;
	public Transform MoreRed;
	
	/// <summary>
	/// True blocks this screen: touches are rejected and Escape does nothing.
	/// </summary>
	public bool canTouch;
	
	GameObject shezhi;
	GameObject dailyReward;
	
	GUIText SaleWords;
	
	/// <summary>
	/// Seconds left in the current sale period, computed by displayTime.
	/// </summary>
	long tempTime;
	
	void Start()
	{
		init();
	}
	
	public override void findTransform ()
	{
		instance = this;
		
		
		SenceShowCamera.instance.canMove = true;
		gameObject.SetActiveRecursively(true);
		foreach (Transform tr in GetComponentsInChildren<Transform>())
		{
			if (tr.name.ToLower().Equals(MORE_GROUND))
			{
				moreButton = tr.gameObject.AddComponent<ClickButton>();
				moreButton.sign = UiNumber.SHOU_MORE;
				commonButtonSet(moreButton);
			}
			if (tr.name.ToLower().Equals(REWARD_GROUND))
			{
				rewardButton = tr.gameObject.AddComponent<ClickButton>();
				rewardButton.sign = UiNumber.SHOU_REWARD;
				commonButtonSet(rewardButton);
				RewardScale = tr;
			}
			if (tr.name.ToLower().Equals(SALE_GROUND))
			{
				saleButton = tr.gameObject.AddComponent<ClickButton>();
				saleButton.sign = UiNumber.SHOU_SALE;
				commonButtonSet(saleButton);
			}
			if (tr.name.ToLower().Equals(SHEZHI_GROUND))
			{
				shezhiButton = tr.gameObject.AddComponent<ClickButton>();
				shezhiButton.sign = UiNumber.SHOU_SHEZHI;
				commonButtonSet(shezhiButton);
			}
			if (tr.name.ToLower().Equals(START_GROUND))
			{
				startButton = tr.gameObject.AddComponent<ClickButton>();
				startButton.sign = UiNumber.SHOU_START;
				commonButtonSet(startButton);
			}
			
			if (tr.name.ToLower().Equals(SALE_WORDS))
			{
				SaleWords = tr.GetComponent<GUIText>();
			}
			
			if (tr.name.ToLower().Equals(SALE))
			{
				SaleScale = tr;
				// Cars 3 and 5 are the ones the sale tap picks. When their CarLocked values sum to
				// 2 the banner is switched off, and Update skips the countdown under the same
				// test.
				if (PlayData.myCarData[3].CarLocked + PlayData.myCarData[5].CarLocked == 2)
				{
					SaleScale.gameObject.SetActiveRecursively(false);
				}
			}
			
			if (tr.name.ToLower().Equals(MORE_RED))
			{
				MoreRed = tr;
				// The red marker stays visible only while moreGame is not 1.
				if (PlayData.moreGame == 1)
				{
					MoreRed.gameObject.SetActiveRecursively(false);
				}
			}
		}
		
		Platform.hideFreatureView();
		
		
		// Opens the reward wheel by itself after a previous load when the platform allows it,
		// blocking touches and saving dailyBonus as 1 first.
		if (PlayData.loadingCount > 0 && Platform.isCanShowBonus())
		{
			canTouch = true;
			PlayData.dailyBonus = 1;
			PlayData.saveDailyBonus();
			dailyReward = Instantiate(UIshowCT.instance.WheelUI)as GameObject;
		}
	}
	
	public void commonButtonSet(ClickButton clickButton)
	{
		commonClickButtonDelegateSet(clickButton);
		
		commonCubeButtonAnimationSet(clickButton);
	}
	
	/// <summary>
	/// While an overlay holds canTouch, returns false with no clip or sound. Otherwise it plays the
	/// press clip if not already running, plays the click sound and returns true.
	/// </summary>
	public override bool commonTouchButton (BaseButton obj)
	{
		if(canTouch)
		{
			return false;
		}
		
		if ( obj.sign == UiNumber.SHOU_MORE )
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.SHOU_REWARD)
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.SHOU_SALE )
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if( obj.sign == UiNumber.SHOU_SHEZHI )
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if(obj.sign == UiNumber.SHOU_START)
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		
		return true;
	}
	
	/// <summary>
	/// Release clips only; unlike touch, this is not gated by canTouch.
	/// </summary>
	public override void commonLeaveButton (BaseButton obj)
	{
		if ( obj.sign == UiNumber.SHOU_MORE )
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
		}
		else if( obj.sign == UiNumber.SHOU_REWARD)
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
		}
		else if( obj.sign == UiNumber.SHOU_SALE )
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
		}
		else if( obj.sign == UiNumber.SHOU_SHEZHI )
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
		}
		else if(obj.sign == UiNumber.SHOU_START)
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
		}
	}
	
	public override void commonTapButton (BaseButton obj)
	{
		if ( obj.sign == UiNumber.SHOU_MORE )
		{
			Platform.moreGameViewFlurrySend();
			Platform.showMoreGame();
			
			// The marker is hidden and the state saved only while moreGame is 0.
			if (PlayData.moreGame  == 0)
			{
				PlayData.saveMoreGame();
				MoreRed.gameObject.SetActiveRecursively(false);
			}
		}
		else if( obj.sign == UiNumber.SHOU_REWARD)
		{
			canTouch = true;
			dailyReward = Instantiate(UIshowCT.instance.WheelUI)as GameObject;
		}
		else if( obj.sign == UiNumber.SHOU_SALE )
		{
			// On a first purchase the shown car becomes the sale car: saleType 0 picks car 3 and 1
			// picks car 5. Any other saleType keeps CarNumber, and that car is still destroyed and
			// re-created.
			if (PlayData.isFirstBuy == 1)
			{
				if (PlayData.saleType == 0)
				{
					PlayData.CarNumber = 3;
				}
				else if (PlayData.saleType == 1)
				{
					PlayData.CarNumber = 5;
				}
				
				Destroy(SenceShowCamera.instance.myCar);
				SenceShowCamera.instance.myCar = Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber])as GameObject;
			}
			// The garage replaces the home screen, which is destroyed.
			GameObject Garage = Instantiate(UIshowCT.instance.GarageUI)as GameObject;
			Destroy (gameObject);
		}
		else if( obj.sign == UiNumber.SHOU_SHEZHI )
		{
			canTouch = true;
			shezhi = Instantiate(UIshowCT.instance.SheZhiUI)as GameObject;
		}
		else if(obj.sign == UiNumber.SHOU_START)
		{
			GameObject Story = Instantiate(UIshowCT.instance.ZhuTiUI)as GameObject;
			Destroy (gameObject);
		}
	}
	
	public override void commonDragButton (BaseButton obj)
	{
	}
	
	void Update()
	{
		// The countdown is refreshed each frame only while the sale banner would be shown.
		if (PlayData.myCarData[3].CarLocked + PlayData.myCarData[5].CarLocked != 2)
		{
			displayTime();
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(canTouch)
			{
				return;
			}
			// Escape first closes a platform screen view if one is showing. Only otherwise does it
			// open the exit dialog and block this screen.
			if (Platform.checkScreenViewIsShowing())
			{
				Platform.closeScreenView();
			}
			else {
				GameObject ExitUI = Instantiate(UIshowCT.instance.ExitUI)as GameObject;
				canTouch = true;
			}
		}
	}
	
	/// <summary>
	/// Builds an HH:MM:SS countdown that restarts every CountSaleTime hours. Ticks / 10000 turns
	/// DateTime ticks into milliseconds. The time since startSaleTime is taken modulo the period in
	/// milliseconds and turned into seconds left. Example: CountSaleTime 2 gives a 7200 s period;
	/// 1000 s elapsed leaves 6200, so hour 1, minute 43, second 20, shown as 01:43:20.
	/// </summary>
	void displayTime()
	{
		tempTime = PlayData.CountSaleTime * 60 * 60
			- (DateTime.Now.Ticks / 10000 - PlayData.startSaleTime)  % (PlayData.CountSaleTime * 60 * 60 * 1000)  / 1000;
		int hour = (int) tempTime / 3600;
		int minute = (int) tempTime / 60 % 60;
		int second = (int) tempTime % 3600 % 60;
		// Fields below 10 get a leading zero; hours of 10 or more are printed as they are.
		if (hour < 10)
		{
			if (minute < 10)
			{
				if ( second < 10)
				{
					saleTimeText = "0" + hour.ToString() + ":0" + minute.ToString () + ":0" + second.ToString();
				}
				else {
					saleTimeText = "0" + hour.ToString() + ":0" + minute.ToString () + ":" + second.ToString();
				}
			}
			else {
				if ( second < 10)
				{
					saleTimeText = "0" + hour.ToString() + ":" + minute.ToString () + ":0" + second.ToString();
				}
				else {
					saleTimeText = "0" + hour.ToString() + ":" + minute.ToString () + ":" + second.ToString();
				}
			}
		}
		else {
			if (minute < 10)
			{
				if ( second < 10)
				{
					saleTimeText = hour.ToString() + ":0" + minute.ToString () + ":0" + second.ToString();
				}
				else {
					saleTimeText = hour.ToString() + ":0" + minute.ToString () + ":" + second.ToString();
				}
			}
			else {
				if ( second < 10)
				{
					saleTimeText = hour.ToString() + ":" + minute.ToString () + ":0" + second.ToString();
				}
				else {
					saleTimeText = hour.ToString() + ":" + minute.ToString () + ":" + second.ToString();
				}
			}
		}
		
		SaleWords.text = saleTimeText;
	}
	
}

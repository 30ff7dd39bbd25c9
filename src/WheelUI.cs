/*
 * Runs a prize-wheel popup in which the pointer button starts a spin and the done button or Escape
 * closes it. A spin is either free (a daily bonus the platform allows, or a saved dailyBonus flag)
 * or costs 200 money; with too little money the store UI opens instead. RandomAngle picks and
 * saves the prize before the wheel moves, and returns the total angle that lands on that prize's
 * 45-degree sector. Update then turns the wheel frame by frame: first at a constant speed, then
 * slowing in two stages. When the spin ends, Update opens the reward window.
 */
using UnityEngine;

public class WheelUI : BaseUILogic 
{
	/// <summary>
	/// Assigned in findTransform, so it is only valid after init has run on an instance.
	/// </summary>
	public static WheelUI instance;
	
	private const string DONE_GROUND = "doneground";
	private const string ZHIZHEN_GROUND = "zhizhenground";
	private const string ZHUANPAN_GROUND = "zhuanpanground";
	
	public ClickButton	doneButton;
	public ClickButton	zhizhenButton;
	
	public int RewardType;
	
	/// <summary>
	/// True only while a spin is running; commonTouchButton refuses presses while it is set,
	/// despite the name.
	/// </summary>
	public bool canTouch = false;
	/// <summary>
	/// Never set in this class; while true, button presses and the Escape close are refused.
	/// </summary>
	public bool rewardWindow = false;
	
	public string RewardWord;
	
	public bool needMoney;
	
	public Transform ZhuanPan;
	/// <summary>
	/// Wheel rotation captured at setup; every new spin and every close restores it first.
	/// </summary>
	public Vector3 ZhuanPanOldAngle;
	
	private bool showWindow = false;
	
	public float tempNum;
	public const float RotateTime1 = 2f;
	public const float RotateTime2 = 2f;
	public const float RotateTime3 = 1f;
	public const float RotateDownV = 5f;
	/// <summary>
	/// Degrees still to turn in the current spin; Update keeps spinning while this is above zero.
	/// </summary>
	public float AllAngle;
	public float tempAngle;
	/// <summary>
	/// Measured in degrees per frame, not per second, because Update adds it to the angle once per
	/// frame.
	/// </summary>
	public float RotateSpeed;
	public float SpeedDown1;
	public float SpeedDown2;
	public float tempTime;
	
	void Start () 
	{
		init();
	}

	public override void findTransform()
	{
		instance = this;
		// Activating the whole hierarchy first lets GetComponentsInChildren, which skips inactive
		// children by default, find every named part.
		gameObject.SetActiveRecursively(true);
		
		Transform[] trans = gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform child in trans)
		{
			// Names are lowercased before comparison, so matching ignores case.
			if (child.name.ToLower().Equals(DONE_GROUND))
			{
				doneButton = child.gameObject.AddComponent<ClickButton>();
				doneButton.sign = UiNumber.WHEEL_DONE;
				commonButtonSet(doneButton);
			}
			if (child.name.ToLower().Equals(ZHIZHEN_GROUND))
			{
				zhizhenButton = child.gameObject.AddComponent<ClickButton>();
				zhizhenButton.sign = UiNumber.WHEEL_ZHIZHEN;
				commonButtonSet(zhizhenButton);
			}
			if (child.name.ToLower().Equals(ZHUANPAN_GROUND))
			{
				ZhuanPan = child;
				ZhuanPanOldAngle = child.eulerAngles;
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
		// Presses are refused during a spin or while the reward window is up, so no animation or
		// sound plays.
		if(canTouch)
			return false;
		if(rewardWindow)
			return false;
		switch (obj.sign)
        {
        case UiNumber.WHEEL_DONE:
				if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                    obj.animation.Play(obj.pressAnimationStr);
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
				break;
			case UiNumber.WHEEL_ZHIZHEN:
				if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                    obj.animation.Play(obj.pressAnimationStr);
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
				break;
		}
		return true;

    }

    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {
        	case UiNumber.WHEEL_DONE:
				if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
					obj.animation.Play(obj.unPressAnimationStr);
				break;
			case UiNumber.WHEEL_ZHIZHEN:
				if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
					obj.animation.Play(obj.unPressAnimationStr);
				break;
		}
	}

	public override void commonTapButton(BaseButton obj)
	{
		switch (obj.sign)
        {
        	case UiNumber.WHEEL_DONE:	
				// The angle is reset so the next opening starts from the wheel's original pose.
				ZhuanPan.transform.eulerAngles = ZhuanPanOldAngle;
				ShouYeUI.instance.canTouch = false;
				Destroy(gameObject);
				break;
			case UiNumber.WHEEL_ZHIZHEN:
				if(Platform.isCanShowBonus() || PlayData.dailyBonus == 1)
				{
					// Set before RandomAngle so that its daily-bonus branch can force the day-3
					// and day-7 prizes.
					PlayData.FreeWheel = true;
					ZhuanPan.transform.eulerAngles = ZhuanPanOldAngle;
					AllAngle = RandomAngle();
					tempAngle = AllAngle;
					tempTime = RotateTime1;
					// Spin profile from one deltaTime sample. At 60 fps and AllAngle 2360: (2360 −
					// 150 − 300) / 180 ≈ 10.6°/frame, SpeedDown1 = (10.6 − 5) / 120 ≈ 0.047,
					// SpeedDown2 = 5 / 60 ≈ 0.083.
					RotateSpeed = (AllAngle - RotateDownV*RotateTime3/2/Time.deltaTime - RotateDownV/Time.deltaTime)/((RotateTime2+RotateTime3)/Time.deltaTime);
					SpeedDown1 = (RotateSpeed - RotateDownV)/(RotateTime1/Time.deltaTime);
					SpeedDown2 = RotateDownV/(RotateTime3/Time.deltaTime);
					PlayData.dailyBonus = 0;
					PlayData.saveDailyBonus();
					int day7 = Platform.getDailyBounsDay();
					// Maps the bonus day onto 1–7 for the analytics event, with multiples of 7
					// reported as Day7.
					day7 = day7 % 7;
					if(day7==0)
					{
						Platform.dailyBounsViewFlurrySend("Day7");
					}
					else
					{
						Platform.dailyBounsViewFlurrySend("Day" + day7.ToString());
					}
				}
				else if(PlayData.myMoney >= 200)
				{
					PlayData.myMoney -=200;
					PlayData.saveMoney();
					Platform.luckyPurchaseFlurrySend();
					ZhuanPan.transform.eulerAngles = ZhuanPanOldAngle;
					AllAngle = RandomAngle();
					tempAngle = AllAngle;
					tempTime = RotateTime1;
					RotateSpeed = (AllAngle - RotateDownV*RotateTime3/2/Time.deltaTime - RotateDownV/Time.deltaTime)/((RotateTime2+RotateTime3)/Time.deltaTime);
					SpeedDown1 = (RotateSpeed - RotateDownV)/(RotateTime1/Time.deltaTime);
					SpeedDown2 = RotateDownV/(RotateTime3/Time.deltaTime);
				}
				else
				{
					// Not enough money for a spin, so the store opens and the wheel closes.
					GameObject newObject = Instantiate(UIshowCT.instance.StoreMoneyUI) as GameObject;
					Destroy(gameObject);
				}
				break;
		}

	}

	public override void commonDragButton(BaseButton obj)
	{	
		
	}
	
	void Update () 
	{
		if(AllAngle > 0)
		{
			canTouch = true;
			tempTime -= Time.deltaTime;
			// Once speed drops under 30 frames' worth of the final deceleration (about 2.5°/frame
			// in the example above), deceleration stops so the speed never reaches zero before
			// AllAngle runs out.
			if(RotateSpeed < 30*SpeedDown2)
			{
				SpeedDown2 = 0;
				
			}
			ZhuanPan.eulerAngles = new Vector3(ZhuanPan.eulerAngles.x, ZhuanPan.eulerAngles.y, ZhuanPan.eulerAngles.z+ RotateSpeed);
			AllAngle -= RotateSpeed;
			// The speed holds constant for RotateTime1 seconds, then drops by SpeedDown1 per frame
			// down to RotateDownV, then by SpeedDown2.
			if(tempTime < 0)
			{
				if(RotateSpeed < RotateDownV)
				{
					RotateSpeed -= SpeedDown2;
				}
				else
				{
					RotateSpeed -= SpeedDown1;
				}
			}
			// Plays one tick sound per 20 degrees of travel.
			if(tempAngle-AllAngle > 20)
			{
				tempAngle=AllAngle;
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.WHEEL_ROTATE);
			}
			showWindow = true;
		}
		else
		{
			// showWindow makes the reward window open once, on the first idle frame after a spin.
			if(showWindow)
			{
				GameObject newObject = Instantiate(UIshowCT.instance.RewardWindow) as GameObject;
				showWindow = false;
				PlayData.FreeWheel = false;
			}
			canTouch = false;
			
			// Escape first closes a platform screen view if one is showing; otherwise it closes
			// the wheel, unless the reward window is up.
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				if (Platform.checkScreenViewIsShowing())
				{
					Platform.closeScreenView();
				}
				else if(!canTouch && !rewardWindow)
				{
					ZhuanPan.transform.eulerAngles = ZhuanPanOldAngle;
					ShouYeUI.instance.canTouch = false;
					Destroy(gameObject);				
				}
			}
		}
	}


	/// <summary>
	/// Grants and saves the prize and sets RewardType, then returns the current z angle plus 5 or 6
	/// full turns plus a random offset inside the prize's 45° sector.
	/// </summary>
	public float RandomAngle()
	{
		// The integer Random.Range excludes its upper bound, so this is 5 or 6.
		int upAngle = Random.Range(5, 7);
		tempNum = Random.Range(1,100f);
		// The first spin after a first cash gets the lucky-dog prize, forced into the same sector
		// as the lucky-god band.
		if(PlayData.FirstCash==1 && PlayData.luckyDog==0)
		{
			tempNum = 65f;
			RewardType = 1;	
			RewardWord = PlayData.LUCKY_DOG;
			PlayData.saveLuckyDog();
			return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(180f, 225f);
		}
		else if(PlayData.FreeWheel)
		{
			int day = Platform.getDailyBounsDay();
			// Day 7 and its multiples become 0; other free-spin days fall through to the random
			// bands.
			if(day >= 7)
			{
				day = day % 7;
			}
			if(day == 3)
			{
				tempNum = 68f;
				RewardType = 5;
				PlayData.myMoney += 200;
				PlayData.saveMoney();
				return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(270f, 315f);
			}
			else if(day == 0 && Platform.getDailyBounsDay() > 5)
			{
				tempNum = 30.9f;
				RewardType = 2;
				PlayData.myMoney += 500;
				PlayData.saveMoney();
				return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(90f, 135f);
			}
		}
		
		
		// With tempNum in 1–100: about 30% give 2000 coins, 0.1% give 500 money, 31% a map, 5%
		// lucky god, 1% 5000 coins, 1% 200 money and 31% a map in another sector.
		if(tempNum>=1f && tempNum <30.9)
		{
			RewardType = 0;
			PlayData.myCoin +=2000;
			PlayData.saveCoin();
			return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(0f, 45f);
		}
		if(tempNum>=30.9 && tempNum<31f)
		{
			RewardType = 2;
			PlayData.myMoney += 500;
			PlayData.saveMoney();
			return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(90f, 135f);
		}
		if(tempNum>=31f && tempNum<62f)
		{
			RewardType = 3;
			PlayData.saveMapcount();
			return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(135f, 180f);
		}
		if(tempNum>=62f && tempNum<67f)
		{
			RewardType = 1;
			if(PlayData.luckyGod==0)
			{
				RewardWord = PlayData.LUCKY_GOD;
				PlayData.saveLuckyGod();
			}
			return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(180f, 225f);
		}
		if(tempNum>=67f && tempNum<68f)
		{
			RewardType = 4;
			PlayData.myCoin +=5000;
			PlayData.saveCoin();
			return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(225f, 270f);
		}
		if(tempNum>=68f && tempNum<69f)
		{
			RewardType = 5;
			PlayData.myMoney += 200;
			PlayData.saveMoney();
			return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(270f, 315f);
		}

		if(tempNum>=69f && tempNum<100f)
		{
			RewardType = 3;
			PlayData.saveMapcount();
			return ZhuanPan.eulerAngles.z+upAngle*360+Random.Range(315f, 360f);
		}
		
		
		return 0;
	}
}

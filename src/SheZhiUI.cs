/*
 * Runs the settings panel. On start it loads the saved music and sound levels into musicCount and
 * soundCount, hides the level bars above them, turns named children into ClickButtons and shows
 * the notification state. Touches play press clips and a click sound, and leaves play the release
 * clip. Taps change state: plus and minus step a level and show or hide one bar, the yes button
 * toggles and saves notifications, and OK or Escape saves both levels, unblocks the home screen
 * and destroys the panel.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

public class SheZhiUI : BaseUILogic
{
	private const string CREDITS_GROUND = "creditsground";
	private const string OK_GROUND = "okground";
	private const string YES_GROUND  = "yesground";
	private const string NOTIFICATION = "yesword";
	private const string MUSICADD_GROUND = "musicadd";
	private const string MUSICSUB_GROUND = "musicsub";
	private const string SOUNDADD_GROUND = "soundadd";
	private const string SOUNDSUB_GROUND = "soundsub";
	
	private const string MUSIC = "music";
	private const string SOUND = "sound";
	
	public static SheZhiUI instance;
	public ClickButton creditsButton;
	public ClickButton okButton;
	public ClickButton yesButton;
	public ClickButton musicaddButton;
	public ClickButton musicsubButton;
	public ClickButton soundaddButton;
	public ClickButton soundsubButton;
	
	/// <summary>
	/// Music level shown by the bars; the plus and minus taps keep it within 0 to 10 and copy it to
	/// PlayData.SettingMusic.
	/// </summary>
	int musicCount;
	int soundCount;
	
	/// <summary>
	/// Label of the child named yesword; it reads Yes when PlayData.notification is 0 and No
	/// otherwise.
	/// </summary>
	GUIText notificationWord;
	
	void Start()
	{
		init();
	}
	
	/// <summary>
	/// Runs through init() from Start. The tree is activated first because GetComponentsInChildren
	/// skips inactive objects by default. Each child's lowercase name is tested against every name
	/// below, so one pass wires all buttons and bars.
	/// </summary>
	public override void findTransform ()
	{
		instance = this;
		musicCount = (int)PlayData.SettingMusic;
		soundCount = (int)PlayData.SettingSound;
		gameObject.SetActiveRecursively(true);
		foreach (Transform tr in GetComponentsInChildren<Transform>())
		{
			
			// Hides bars above the saved level: with musicCount 6 the loop visits 10 down to 7, so
			// music7 to music10 are disabled and music1 to music6 stay visible; a level of 10
			// hides none.
			for (int i = 10; i > musicCount; i--)
			{
				if (tr.name.ToLower().Equals(MUSIC + i.ToString()))
				{
					tr.GetComponent<GUITexture>().enabled = false;
				}
			}
			
			// Same rule for the sound bars, sound1 to sound10.
			for (int i = 10; i > soundCount; i--)
			{
				if (tr.name.ToLower().Equals(SOUND + i.ToString()))
				{
					tr.GetComponent<GUITexture>().enabled = false;
				}
			}
			
			if (tr.name.ToLower().Equals(CREDITS_GROUND))
			{
				// Only credits, OK and yes get a PauseAnimationPlay, which the touch and leave
				// handlers look up while CarData.isPause is set.
				tr.gameObject.AddComponent<PauseAnimationPlay>();
				creditsButton = tr.gameObject.AddComponent<ClickButton>();
				creditsButton.sign = UiNumber.SHEZHI_CREDITS;
				commonButtonSet(creditsButton);
			}
			if (tr.name.ToLower().Equals(OK_GROUND))
			{
				tr.gameObject.AddComponent<PauseAnimationPlay>();
				okButton = tr.gameObject.AddComponent<ClickButton>();
				okButton.sign = UiNumber.SHEZHI_OK;
				commonButtonSet(okButton);
			}
			if (tr.name.ToLower().Equals(YES_GROUND))
			{
				tr.gameObject.AddComponent<PauseAnimationPlay>();
				yesButton = tr.gameObject.AddComponent<ClickButton>();
				yesButton.sign = UiNumber.SHEZHI_YSE;
				commonButtonSet(yesButton);
			}
			if (tr.name.ToLower().Equals(MUSICADD_GROUND))
			{
				musicaddButton = tr.gameObject.AddComponent<ClickButton>();
				musicaddButton.sign = UiNumber.SHEZHI_MUSICADD;
				commonButtonSet(musicaddButton);
			}
			if (tr.name.ToLower().Equals(MUSICSUB_GROUND))
			{
				musicsubButton = tr.gameObject.AddComponent<ClickButton>();
				musicsubButton.sign = UiNumber.SHEZHI_MUSICSUB;
				commonButtonSet(musicsubButton);
			}
			if (tr.name.ToLower().Equals(SOUNDADD_GROUND))
			{
				soundaddButton = tr.gameObject.AddComponent<ClickButton>();
				soundaddButton.sign = UiNumber.SHEZHI_SOUNDADD;
				commonButtonSet(soundaddButton);
			}
			if (tr.name.ToLower().Equals(SOUNDSUB_GROUND))
			{
				soundsubButton = tr.gameObject.AddComponent<ClickButton>();
				soundsubButton.sign = UiNumber.SHEZHI_SOUNDSUB;
				commonButtonSet(soundsubButton);
			}
			
			if (tr.name.ToLower().Equals(NOTIFICATION))
			{
				// Initial label: notification 0 shows Yes.
				notificationWord = tr.GetComponent<GUIText>();
				if (PlayData.notification == 0)
				{
					notificationWord.text = "Yes";
				}
				else {
					notificationWord.text = "No";
				}
			}
		}
	}
	
	/// <summary>
	/// Hooks the button's callbacks to this panel and sets up its press animations through the
	/// BaseUILogic helpers; every button here goes through it.
	/// </summary>
	public void commonButtonSet(ClickButton clickButton)
	{
		commonClickButtonDelegateSet(clickButton);
		
		commonCubeButtonAnimationSet(clickButton);
	}
	
	/// <summary>
	/// Every listed button plays the click sound, and the three animated buttons also start their
	/// press clip unless it is already running. Always returns true.
	/// </summary>
	public override bool commonTouchButton (BaseButton obj)
	{
		if ( obj.sign == UiNumber.SHEZHI_CREDITS )
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			// While paused the clip is also started through PauseAnimationPlay, with the same
			// guard against restarting it.
			if (CarData.isPause)
			{
				if (!obj.gameObject.GetComponent<PauseAnimationPlay>().isPlayAnimation(obj.pressAnimationStr))
				{
					obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.pressAnimationStr);
				}
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if ( obj.sign == UiNumber.SHEZHI_OK )
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			if (CarData.isPause)
			{
				if (!obj.gameObject.GetComponent<PauseAnimationPlay>().isPlayAnimation(obj.pressAnimationStr))
				{
					obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.pressAnimationStr);
				}
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if ( obj.sign == UiNumber.SHEZHI_YSE )
		{
			if (!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			if (CarData.isPause)
			{
				if (!obj.gameObject.GetComponent<PauseAnimationPlay>().isPlayAnimation(obj.pressAnimationStr))
				{
					obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.pressAnimationStr);
				}
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if ( obj.sign == UiNumber.SHEZHI_MUSICADD)
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if ( obj.sign == UiNumber.SHEZHI_MUSICSUB)
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if ( obj.sign == UiNumber.SHEZHI_SOUNDADD)
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		else if ( obj.sign == UiNumber.SHEZHI_SOUNDSUB)
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
		}
		
		
		return true;
	}
	
	/// <summary>
	/// Plays the release clip for the three animated buttons. While paused, the PauseAnimationPlay
	/// copy starts without checking whether it is already playing. The level buttons do nothing on
	/// leave.
	/// </summary>
	public override void commonLeaveButton (BaseButton obj)
	{
		if ( obj.sign == UiNumber.SHEZHI_CREDITS)
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			if (CarData.isPause)
			{
				obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
			}
		}
		else if ( obj.sign == UiNumber.SHEZHI_OK)
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			if (CarData.isPause)
			{
				obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
			}
		}
		else if ( obj.sign == UiNumber.SHEZHI_YSE)
		{
			if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			if (CarData.isPause)
			{
				obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
			}
		}
		else if ( obj.sign == UiNumber.SHEZHI_MUSICADD)
		{
		}
		else if ( obj.sign == UiNumber.SHEZHI_MUSICSUB)
		{
		}
		else if ( obj.sign == UiNumber.SHEZHI_SOUNDADD)
		{
		}
		else if ( obj.sign == UiNumber.SHEZHI_SOUNDSUB)
		{
		}
	}
	
	public override void commonTapButton (BaseButton obj)
	{
		if ( obj.sign == UiNumber.SHEZHI_CREDITS)
		{
			// Opens the credits panel and closes this one; the new object is not kept.
			GameObject creditsUI = Instantiate(UIshowCT.instance.CreditsUI)as GameObject;
			Destroy (gameObject);
		}
		else if ( obj.sign == UiNumber.SHEZHI_OK)
		{
			// Clears the home screen's canTouch block set when this panel opened, clears isPauseUI
			// and saves both levels before the panel is destroyed.
			ShouYeUI.instance.canTouch = false;
			CarData.isPauseUI = false;
			PlayData.saveMusic();
			PlayData.saveSound();
			Destroy (gameObject);
		}
		else if( obj.sign == UiNumber.SHEZHI_YSE)
		{
			// Toggles between 0 (label Yes, platform notification set) and 1 (label No,
			// cancelled), saving the value before the platform call.
			if (PlayData.notification == 0)
			{
				notificationWord.text = "No";
				PlayData.notification = 1;
				PlayData.saveNotification();
				
				Platform.cancleNotification();
			}
			else {
				notificationWord.text = "Yes";
				PlayData.notification = 0;
				PlayData.saveNotification();
				
				Platform.setNotification();
			}
			
		}
		else if ( obj.sign == UiNumber.SHEZHI_MUSICADD)
		{
			// Caps at 10; at the cap the loop below re-enables music10, which is already visible.
			if (musicCount < 10)
			{
				musicCount ++;
			}
			// Shows the bar for the new level, e.g. going from 4 to 5 enables music5.
			foreach (Transform tr in GetComponentsInChildren<Transform>())
			{
				if (tr.name.ToLower().Equals(MUSIC + musicCount.ToString()))
				{
					tr.GetComponent<GUITexture>().enabled = true;
				}
			}
			PlayData.SettingMusic = musicCount;
			
			// Both background tracks take the same music level, scaled by PlayData.MaxSound.
			Audio.instance.SHOW_UI_BGM.audio.volume = PlayData.SettingMusic / PlayData.MaxSound;
			Audio.instance.GAME_PLAY_BGM.audio.volume = PlayData.SettingMusic / PlayData.MaxSound;
		}
		else if ( obj.sign == UiNumber.SHEZHI_MUSICSUB)
		{
			// The bar of the current level is hidden before decrementing, so going from 5 to 4
			// disables music5 and leaves music1 to music4.
			foreach (Transform tr in GetComponentsInChildren<Transform>())
			{
				if (tr.name.ToLower().Equals(MUSIC + musicCount.ToString()))
				{
					tr.GetComponent<GUITexture>().enabled = false;
				}
			}
			// Floors at 0.
			if (musicCount >= 1)
			{
				musicCount --;
			}
			PlayData.SettingMusic = musicCount;
			Audio.instance.SHOW_UI_BGM.audio.volume = PlayData.SettingMusic / PlayData.MaxSound;
			Audio.instance.GAME_PLAY_BGM.audio.volume = PlayData.SettingMusic / PlayData.MaxSound;
		}
		else if ( obj.sign == UiNumber.SHEZHI_SOUNDADD)
		{
			if (soundCount < 10)
			{
				soundCount ++;
			}
			foreach (Transform tr in GetComponentsInChildren<Transform>())
			{
				if (tr.name.ToLower().Equals(SOUND + soundCount.ToString()))
				{
					tr.GetComponent<GUITexture>().enabled = true;
				}
			}
			// Only the stored sound level changes here; no audio volume is set in this branch.
			PlayData.SettingSound = soundCount;
		}
		else if ( obj.sign == UiNumber.SHEZHI_SOUNDSUB)
		{
			foreach (Transform tr in GetComponentsInChildren<Transform>())
			{
				if (tr.name.ToLower().Equals(SOUND + soundCount.ToString()))
				{
					tr.GetComponent<GUITexture>().enabled = false;
				}
			}
			
			if (soundCount >= 1)
			{
				soundCount --;
			}
			PlayData.SettingSound = soundCount;
		}
	}
	
	public override void commonDragButton (BaseButton obj)
	{
	}
	
	void Update()
	{
		
		// Escape does what the OK tap does: saves the levels, unblocks the home screen and
		// destroys the panel.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			ShouYeUI.instance.canTouch = false;
			CarData.isPauseUI = false;
			PlayData.saveMusic();
			PlayData.saveSound();
			Destroy (gameObject);
		}
	}
	
}

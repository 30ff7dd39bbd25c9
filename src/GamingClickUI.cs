/*
 * Drives the in-game touch controls and the level HUD. findTransform works out the level type and
 * attaches ClickButtons by child name. Touch and leave write the accelerate, reverse and pitch
 * flags into CarData while the button is held. Tap handles reset, pause and the map. Each frame,
 * Update refreshes the cargo or star counter and the map count, and Escape or returning from the
 * background opens the pause UI.
 */
using System;
using UnityEngine;

public class GamingClickUI : BaseUILogic {
	const String ACC = "acc";
	const String BACK = "back";
	const String PITCH_UP = "pitchup";
	const String PITCH_DOWN = "pitchdown";
	const String RESET = "reset";
	const String STOP = "stop";
	const String CLOCK = "clock";
	const String MAP = "map";
	const String PAUSE_UI = "pauseui(clone)";
	const string DISPLAY="display";
	const string COUNT="count";
	const string HUOWU="huowu";
	const string STAR="star";
	const string MAP_COUNT="mapcount";
	public static GamingClickUI instance;

	private Transform parent;
	public Transform display;
	public Transform huowu;
	public Transform star;
	private GUIText count;
	private GUIText mapCount;
	/// <summary>
	/// 0 for a plain level, 1 when the level is listed in PlayData.MoveLevel, and 2 when
	/// GuanQiaNumber is 14 or more and the level is not listed.
	/// </summary>
	public int guanqiaType;
	public ClickButton accButton;
	public ClickButton backButton;
	public ClickButton pitchUpButton;
	public ClickButton pitchDownButton;
	public ClickButton resetButton;
	public ClickButton stopButton;
	public ClickButton mapButton;
	
	void Awake() {
		parent = gameObject.transform.parent;
		instance = this;
	}
	
	void Start () {
		init ();
	}

	public override void  findTransform ()
	{
          // Each scene after SENCE_BASE holds 16 levels. For example, scene SENCE_BASE+1 with
          // GuanQiaNumber 3 gives 16+3 = 19, and the map tap uses this value minus 1 as an index.
          int currentLevel=(Application.loadedLevel-ApplicationLevel.SENCE_BASE)*16+PlayData.GuanQiaNumber;
		
		if(PlayData.GuanQiaNumber>=14)
			{
				guanqiaType=2;
			}
			else
			{
				guanqiaType=0;
			}
			// Only the first 11 entries of MoveLevel are checked. A match overrides the type-2
			// choice made just above.
			for(var i=0;i<11;i++)
			{
				if(currentLevel==PlayData.MoveLevel[i]){
					guanqiaType=1;
					break;
				}
			}
		foreach (Transform T in GetComponentsInChildren<Transform>()) {
			if (T.name.ToLower().Equals(ACC)) {
				accButton = T.gameObject.AddComponent<ClickButton> ();
				accButton.sign =UiNumber.PLAY_GAME_UI_ACC;
				commonButtonSet(accButton);
			}
			if (T.name.ToLower().Equals(BACK)) {
				backButton = T.gameObject.AddComponent<ClickButton> ();
				backButton.sign =UiNumber.PLAY_GAME_UI_BACK;
				commonButtonSet(backButton);
			}
			if (T.name.ToLower().Equals(PITCH_UP)) {
				pitchUpButton = T.gameObject.AddComponent<ClickButton> ();
				pitchUpButton.sign =UiNumber.PLAY_GAME_UI_PITCHUP;
				commonButtonSet(pitchUpButton);
			}
			if (T.name.ToLower().Equals(PITCH_DOWN)) {
				pitchDownButton = T.gameObject.AddComponent<ClickButton> ();
				pitchDownButton.sign =UiNumber.PLAY_GAME_UI_PITCHDOWN;
				commonButtonSet(pitchDownButton);
			}
			if (T.name.ToLower().Equals(RESET)) {
				resetButton = T.gameObject.AddComponent<ClickButton> ();
				resetButton.sign =UiNumber.PLAY_GAME_UI_RESET;
				commonButtonSet(resetButton);
			}
			if (T.name.ToLower().Equals(STOP)) {
				stopButton = T.gameObject.AddComponent<ClickButton> ();
				stopButton.sign =UiNumber.PLAY_GAME_UI_STOP;
				commonButtonSet(stopButton);
			}
			if (T.name.ToLower().Equals(MAP)) {
				mapButton = T.gameObject.AddComponent<ClickButton> ();
				mapButton.sign =UiNumber.PLAY_GAME_UI_MAP;
				commonButtonSet(mapButton);
			}
			// The HUD parts hide by type: display is hidden for type 0, huowu is kept only for
			// type 1, and star is kept only for type 2.
			if (T.name.ToLower().Equals(DISPLAY)){
				display=T;
				if(guanqiaType==0){
					display.gameObject.SetActiveRecursively(false);
				}
			}
			if (T.name.ToLower().Equals(HUOWU)){
				huowu=T;
				if(guanqiaType!=1){
					huowu.gameObject.SetActiveRecursively(false);
				}
			}
			if (T.name.ToLower().Equals(STAR)){
				star=T;
				if(guanqiaType!=2){
					star.gameObject.SetActiveRecursively(false);
				}
			}
			if (T.name.ToLower().Equals(COUNT)){
				count=T.GetComponent<GUIText>();
			}
			if (T.name.ToLower().Equals(MAP_COUNT)){
				mapCount=T.GetComponent<GUIText>();
				// This line needs a GUIText on the "mapcount" child.
				mapCount.text = PlayData.mapCount.ToString();
			}
		}
	}
	
	public void commonButtonSet(ClickButton clickButton){
		commonClickButtonDelegateSet (clickButton);
		commonCubeButtonAnimationSet (clickButton);
	}
	
	public override bool commonTouchButton (BaseButton obj)
	{
		// The colour is copied before the early returns, but it is only applied in the switch.
		Color c=obj.gameObject.guiTexture.color;
		c.a=0.5f;
		// While the car is resetting, paused or frozen by notMove, touches return false and change
		// nothing.
		if (CarData.CarReset) {
			return false;
		}
		if (CarData.isPause) {
			return false;
		}
		if(CarData.notMove){
			return false;
		}
		
		switch (obj.sign) {
		case UiNumber.PLAY_GAME_UI_ACC:
			// Accelerating and reversing both clear both end flags, and the first press of any
			// drive or pitch button sets isStart, which starts the timer in GamingDisplayUI.
			CarData.isAcc = true;
			CarData.isEndAcc = false;
			CarData.isEndBack = false;
			obj.gameObject.guiTexture.color=c;
			CarData.isStart = true;
			break;
		case UiNumber.PLAY_GAME_UI_BACK:
			CarData.isBack = true;
			CarData.isEndBack = false;
			CarData.isEndAcc = false;
			obj.gameObject.guiTexture.color=c;
			CarData.isStart = true;
			break;
		case UiNumber.PLAY_GAME_UI_PITCHUP:
			CarData.isPitchUp = true;
			obj.gameObject.guiTexture.color=c;
			CarData.isStart = true;
			break;
		case UiNumber.PLAY_GAME_UI_PITCHDOWN:
			CarData.isPitchDown = true;
			obj.gameObject.guiTexture.color=c;
			CarData.isStart = true;
			break;
		case UiNumber.PLAY_GAME_UI_RESET:
			if(!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			break;
		case UiNumber.PLAY_GAME_UI_STOP:
			if(!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			break;
		case UiNumber.PLAY_GAME_UI_MAP:
			if(!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			break;
		default:
			break;
		}
		return true;
	}
	
	public override void commonLeaveButton (BaseButton obj)
	{
		// Releasing restores alpha to 0.25, against 0.5 while pressed, and lowers the held flag.
		// For acc and back it also raises the matching end flag.
		Color c=obj.gameObject.guiTexture.color;
		c.a=0.25f;
		switch (obj.sign) {
		case UiNumber.PLAY_GAME_UI_ACC:
			obj.gameObject.guiTexture.color=c;
			CarData.isAcc = false;
			CarData.isEndAcc = true;
			break;
		case UiNumber.PLAY_GAME_UI_BACK:
			obj.gameObject.guiTexture.color=c;
			CarData.isBack = false;
			CarData.isEndBack = true;
			break;
		case UiNumber.PLAY_GAME_UI_PITCHUP:
			obj.gameObject.guiTexture.color=c;
			CarData.isPitchUp = false;
			break;
		case UiNumber.PLAY_GAME_UI_PITCHDOWN:
			obj.gameObject.guiTexture.color=c;
			CarData.isPitchDown = false;
			break;
		case UiNumber.PLAY_GAME_UI_RESET:
			if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			break;
		case UiNumber.PLAY_GAME_UI_STOP:
			if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			break;
		case UiNumber.PLAY_GAME_UI_MAP:
			if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			break;
		default:
			break;
		}
	}

	public override void commonTapButton (BaseButton obj)
	{
		switch (obj.sign) {
		case UiNumber.PLAY_GAME_UI_ACC:
			break;
		case UiNumber.PLAY_GAME_UI_BACK:
			break;
		case UiNumber.PLAY_GAME_UI_PITCHUP:
			break;
		case UiNumber.PLAY_GAME_UI_PITCHDOWN:
			break;
		case UiNumber.PLAY_GAME_UI_RESET:
			    // This countdown brings up the platform screen view once in every resetTime+1
			    // resets. For example, showAdTime 0 becomes -1, so it is reloaded from resetTime
			    // and the view is shown if it is not already showing.
			    PlayData.showAdTime--;
			    if(PlayData.showAdTime<0){
			        PlayData.showAdTime=PlayData.resetTime;
		  if(!Platform.checkScreenViewIsShowing()){
		     Platform.overScreenShowView();
		    }
			    }
			CarData.CarReset = true;
			break;
		case UiNumber.PLAY_GAME_UI_STOP:
			CarData.isPause = true;
			// The pause UI and the platform view open together. Update and OnApplicationPause
			// repeat these three steps.
			GamingPauseUI.instance.gameObject.SetActiveRecursively(true);
			Platform.showFreatureView(ViewType.PAUSE_SmallView);
			break;
		case UiNumber.PLAY_GAME_UI_MAP:
                int currentLevel = (Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber;
		          // If the map is already unlocked for this level, the car is destroyed and the
		          // HUD hidden before the map view opens. Otherwise a positive mapCount first goes
		          // through saveMapSub and saveLevelMap. With no maps left, the game pauses and
		          // MapUI opens instead.
		          if(PlayData.levelMap[currentLevel-1]==1){
                Destroy(Control.instance.Car);
                gameObject.SetActiveRecursively(false);
                GamingDisplayUI.instance.gameObject.SetActiveRecursively(false);
                GameObject go = Instantiate(UIshowCT.instance.MapViewUI) as GameObject;
             }else if(PlayData.mapCount>0){
            PlayData.saveMapSub();
            PlayData.saveLevelMap(currentLevel);
                Destroy(Control.instance.Car);
                gameObject.SetActiveRecursively(false);
                GamingDisplayUI.instance.gameObject.SetActiveRecursively(false);
                GameObject go = Instantiate(UIshowCT.instance.MapViewUI) as GameObject;
            }else{
                CarData.isPause = true;
                GameObject go = Instantiate(UIshowCT.instance.MapUI) as GameObject;
            }
			break;
		default:
			break;
		}
	}
	
	public override void commonDragButton (BaseButton obj)
	{
		
	}
	void Update() {
		// While notMove is set, this skips the counter, Escape and map-count updates for the
		// frame.
		if(CarData.notMove){
			return ;
		}
		if(guanqiaType==1){
			// The counter is rewritten every frame. Type 0 leaves it untouched.
			count.text=CarData.huowuNumber.ToString();
		}else if(guanqiaType==2){
			count.text=CarData.StarCount.ToString();
		}
		{
			if (Input.GetKeyUp (KeyCode.Escape)) {
				CarData.isPause = true;
				GamingPauseUI.instance.gameObject.SetActiveRecursively(true);
				Platform.showFreatureView(ViewType.PAUSE_SmallView);
			}
			// Refreshing every frame keeps the shown count in step with any change, such as a map
			// being spent in commonTapButton.
			mapCount.text = PlayData.mapCount.ToString();
		}
	}
	// 游戏进入后台调用
	// 手机判断到游戏进入后台,则自动判断为暂停
	void OnApplicationPause(bool pausing) {
		// Nothing happens on the way into the background. On return, the pause UI is forced open
		// unless notMove is set.
		if (pausing) {
		} else {
			// When back to game
			// check game is play no show pause UI
			if (!CarData.notMove) {
				CarData.isPause = true;
				GamingPauseUI.instance.gameObject.SetActiveRecursively(true);
				Platform.showFreatureView(ViewType.PAUSE_SmallView);
			}
		}
	}
}

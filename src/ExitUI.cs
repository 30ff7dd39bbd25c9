/*
 * Runs the exit-confirmation dialog, which offers yes, no and more-games buttons in two variants.
 * The "show" group is used when the platform reports a small game-over view, and the "noshow"
 * group otherwise. findTransform finds both groups and the six buttons by lowercase child name,
 * attaches a ClickButton to each, and then calls displayExitUi to activate one group. The touch,
 * leave and tap callbacks branch on each button's sign: press animation and sound on touch,
 * release animation on leave, and the action on tap. Escape, like the no buttons, destroys the
 * dialog and clears ShouYeUI's canTouch flag.
 */
using System;
using UnityEngine;

public class ExitUI : BaseUILogic {
	const String NO_SHOW = "noshow";
	const String SHOW = "show";
	const String YES_GROUND = "yesground";
	const String NO_GROUND = "noground";
	const String MORE_GROUND = "moregameground";
	const String NO_YES_GROUND = "noyesground";
	const String NO_NO_GROUND = "nonoground";
	const String NO_MORE_GROUND = "nomoregameground";
	/// <summary>
	/// Set in findTransform so other code can reach the live dialog.
	/// </summary>
	public static ExitUI instance;
	public ClickButton showNoButton;
	public ClickButton showYesButton;
	public ClickButton showMoreButton;
	public ClickButton noShowNoButton;
	public ClickButton noShowYesButton;
	public ClickButton noShowMoreButton;
	public Transform showFather;
	public Transform noShowFather;
	/// <summary>
	/// Stays false until about 0.1 s after displayExitUi runs, and is set back to false when a yes
	/// button quits.
	/// </summary>
	public bool isShow;

	void Start () {
		init ();
	}

	public override void findTransform ()
	{
		instance = this;
		// Everything is activated first because GetComponentsInChildren without includeInactive
		// skips inactive objects, so both groups and all six buttons are found. displayExitUi then
		// hides one group.
		gameObject.SetActiveRecursively(true);
		// A child whose lowercase name matches none of the constants is ignored, and a missing
		// child leaves its field null.
		foreach (Transform T in GetComponentsInChildren<Transform>()) {
			if (T.name.ToLower().Equals(SHOW)) {
				showFather = T;
			}
			if (T.name.ToLower().Equals(NO_SHOW)) {
				noShowFather = T;
			}
			if (T.name.ToLower().Equals(YES_GROUND)) {
				showYesButton = T.gameObject.AddComponent<ClickButton> ();
				showYesButton.sign = UiNumber.EXIT_YES;
				commonButtonSet(showYesButton);
			}
			if (T.name.ToLower().Equals(NO_GROUND)) {
				showNoButton = T.gameObject.AddComponent<ClickButton> ();
				showNoButton.sign = UiNumber.EXIT_NO;
				commonButtonSet(showNoButton);
			}
			if (T.name.ToLower().Equals(MORE_GROUND)) {
				showMoreButton = T.gameObject.AddComponent<ClickButton> ();
				showMoreButton.sign = UiNumber.EXIT_MORE;
				commonButtonSet(showMoreButton);
			}
			if (T.name.ToLower().Equals(NO_YES_GROUND)) {
				noShowYesButton = T.gameObject.AddComponent<ClickButton> ();
				noShowYesButton.sign = UiNumber.EXIT_NO_YES;
				commonButtonSet(noShowYesButton);
			}
			if (T.name.ToLower().Equals(NO_NO_GROUND)) {
				noShowNoButton = T.gameObject.AddComponent<ClickButton> ();
				noShowNoButton.sign = UiNumber.EXIT_NO_NO;
				commonButtonSet(noShowNoButton);
			}
			if (T.name.ToLower().Equals(NO_MORE_GROUND)) {
				noShowMoreButton = T.gameObject.AddComponent<ClickButton> ();
				noShowMoreButton.sign = UiNumber.EXIT_NO_MORE;
				commonButtonSet(noShowMoreButton);
			}
		}
		displayExitUi();
	}

	public void commonButtonSet(ClickButton clickButton){
		commonClickButtonDelegateSet (clickButton);
		commonCubeButtonAnimationSet (clickButton);
	}

	/// <summary>
	/// Returns true for every sign. The yes buttons only play the sound, while the other buttons
	/// also start their press animation unless it is already playing, so repeated touches do not
	/// restart it.
	/// </summary>
	public override bool commonTouchButton (BaseButton obj)
	{
		switch (obj.sign) {
		case UiNumber.EXIT_YES:
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		case UiNumber.EXIT_NO:
			if(!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		case UiNumber.EXIT_MORE:
			if(!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		case UiNumber.EXIT_NO_YES:
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		case UiNumber.EXIT_NO_NO:
			if(!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		case UiNumber.EXIT_NO_MORE:
			if(!obj.animation.IsPlaying(obj.pressAnimationStr))
			{
				obj.animation.Play(obj.pressAnimationStr);
			}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		default:
			break;
		}
		return true;
	}

	/// <summary>
	/// Mirrors commonTouchButton with the release animation. The yes buttons have no animation to
	/// undo.
	/// </summary>
	public override void commonLeaveButton (BaseButton obj)
	{
		switch (obj.sign) {
		case UiNumber.EXIT_YES:
			break;
		case UiNumber.EXIT_NO:
			if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			break;
		case UiNumber.EXIT_MORE:
			if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			break;
		case UiNumber.EXIT_NO_YES:
			break;
		case UiNumber.EXIT_NO_NO:
			if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			break;
		case UiNumber.EXIT_NO_MORE:
			if(!obj.animation.IsPlaying(obj.unPressAnimationStr))
			{
				obj.animation.Play(obj.unPressAnimationStr);
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The show-group variants also close the platform screen view before acting. The noshow
	/// variants skip that call, since their group is only shown when that view was not reported.
	/// </summary>
	public override void commonTapButton (BaseButton obj)
	{
		switch (obj.sign) {
		case UiNumber.EXIT_YES:
			isShow = false;
			Platform.closeScreenView();
			Application.Quit();
			break;
		case UiNumber.EXIT_NO:
			Platform.closeScreenView();
			// Closing without quitting clears ShouYeUI's canTouch and destroys this whole dialog,
			// so a new instance is needed to show it again.
			ShouYeUI.instance.canTouch = false;
			Destroy(gameObject);
			break;
		case UiNumber.EXIT_MORE:
			Platform.showMoreGame();
			break;
		case UiNumber.EXIT_NO_YES:
			isShow = false;
			Application.Quit();
			break;
		case UiNumber.EXIT_NO_NO:
			ShouYeUI.instance.canTouch = false;
			Destroy(gameObject);
			break;
		case UiNumber.EXIT_NO_MORE:
			Platform.showMoreGame();
			break;
		default:
			break;
		}
	}

	public override void commonDragButton (BaseButton obj)
	{

	}

	/// <summary>
	/// The two view methods are exact opposites. Exactly one button group is active after either
	/// call.
	/// </summary>
	public void showScreenView(){
		showFather.gameObject.SetActiveRecursively(true);
		noShowFather.gameObject.SetActiveRecursively(false);
	}

	public void noShowScreenView(){
		showFather.gameObject.SetActiveRecursively(false);
		noShowFather.gameObject.SetActiveRecursively(true);
	}

	public void displayExitUi(){
		// The 0.1 s delay means isShow is still false during the frames right after opening.
		Invoke("invokeIsShowing", 0.1f);
		// When the platform reports the small view, the feature view is hidden as well.
		if(Platform.gameOverScreenShowSmallView()){
			showScreenView();
			Platform.hideFreatureView();
		}else{
			noShowScreenView();
		}
	}

	public void invokeIsShowing(){
		isShow = true;
	}

	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Both branches end the same way. Only the closing of the screen view depends on
			// whether the platform reports it as showing.
			if(Platform.checkScreenViewIsShowing()){
				Platform.closeScreenView();
				ShouYeUI.instance.canTouch = false;
				Destroy(gameObject);
			}else{
				ShouYeUI.instance.canTouch = false;
				Destroy(gameObject);
			}
		}
	}
}

/*
 * Drives a three-step first-purchase walkthrough over the store screens. findTransform caches five
 * named panels and wires three tap targets. It then picks which panels show from the loaded scene,
 * PlayData.isFirstBuy and whether the upgrade screen exists. Taps move from updir to startup to
 * reward; the reward tap grants 80 money, saves it, marks the first buy as done and destroys the
 * walkthrough.
 */
using UnityEngine;

public class TCStoreUI : BaseUILogic
{
    private const string TC_GARAGE = "tcgarage";
    private const string TC_UPGRADE = "tcupgrade";
    private const string TC_UPDIR = "tcupdir";
    private const string UPDIR_GROUND = "updirground";
    private const string TC_STARTUP = "tcstartup";
    private const string STARTUP_GROUND = "startupground";
    private const string TC_REWARD = "tcreward";
    private const string REWARD_GROUND = "rewardground";

    public static TCStoreUI instance = null;
    public ClickButton updirButton;
    public ClickButton startupButton;
    public ClickButton rewardButton;
    public Transform TCgarage;
    public Transform TCupgrade;
    public Transform TCupdir;
    public Transform TCstartup;
    public Transform TCreward;

	void Start() {
		init();
	}

	public override void findTransform() {
		instance = this;
		// Activated first so GetComponentsInChildren, which skips inactive objects by default,
		// finds every panel.
		gameObject.SetActiveRecursively(true);
		
		Transform[] transList = GetComponentsInChildren<Transform>();
		
		foreach(Transform trans in transList) {
			if ( trans.name.ToLower().Equals( TC_GARAGE ) ) {
                TCgarage = trans;
			}
            if (trans.name.ToLower().Equals(TC_UPGRADE))
            {
                TCupgrade = trans;
            }
			if ( trans.name.ToLower().Equals( UPDIR_GROUND ) ) {
				updirButton = trans.gameObject.AddComponent<ClickButton>();
				updirButton.sign = UiNumber.TC_UPDIR;
				commonButtonSet(updirButton);
			}
            if (trans.name.ToLower().Equals(TC_UPDIR))
            {
                TCupdir = trans;
            }
            if (trans.name.ToLower().Equals(STARTUP_GROUND))
			{
				startupButton = trans.gameObject.AddComponent<ClickButton>();
				startupButton.sign = UiNumber.TC_STARTUP;
				commonButtonSet(startupButton);
			}
            if (trans.name.ToLower().Equals(TC_STARTUP))
            {
                TCstartup = trans;
            }
            if (trans.name.ToLower().Equals(REWARD_GROUND))
            {
                rewardButton = trans.gameObject.AddComponent<ClickButton>();
                rewardButton.sign = UiNumber.TC_REWARD;
                commonButtonSet(rewardButton);
            }
            if (trans.name.ToLower().Equals(TC_REWARD))
            {
                TCreward = trans;
            }
		}

        // Outside the play scene only tcgarage stays visible. These calls need tcupgrade, tcupdir,
        // tcstartup and tcreward to have been found, or the first missing one throws.
        if (Application.loadedLevel != ApplicationLevel.PLAY_SENCE)
        {
            TCupgrade.gameObject.SetActiveRecursively(false);
            TCupdir.gameObject.SetActiveRecursively(false);
            TCstartup.gameObject.SetActiveRecursively(false);
            TCreward.gameObject.SetActiveRecursively(false);
        }
        else if (PlayData.isFirstBuy == 0)
        {
            // First purchase not yet made (isFirstBuy 0): with the upgrade screen open, tcupdir is
            // shown in place of tcupgrade; otherwise tcupgrade stays and tcupdir hides. In the
            // play scene with isFirstBuy nonzero nothing is hidden, since setup activated every
            // panel.
            if (CarUpgradeUI.instance)
            {
                TCupgrade.gameObject.SetActiveRecursively(false);
                TCupdir.gameObject.SetActiveRecursively(true);
            }
            else
            {
                TCupdir.gameObject.SetActiveRecursively(false);
            }
            TCgarage.gameObject.SetActiveRecursively(false);
            TCreward.gameObject.SetActiveRecursively(false);
            TCstartup.gameObject.SetActiveRecursively(false);
            // Camera movement is turned on here and turned off again by the reward tap.
            SenceShowCamera.instance.canMove = true;
        }

	}

	/// <summary>
	/// Unlike StoreMoneyUI, these buttons get click delegates only, with no cube press animation.
	/// </summary>
	public void commonButtonSet( ClickButton clickButton ) {
		commonClickButtonDelegateSet(clickButton);
	}

	public override bool commonTouchButton( BaseButton obj ) {
		switch( obj.sign ) {
		case UiNumber.TC_UPDIR:
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		case UiNumber.TC_STARTUP:
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
            break;
        case UiNumber.TC_REWARD:
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		}
		// Returns true for every sign; the three steps only play the click sound on touch.
		return true;
	}

	public override void commonLeaveButton( BaseButton obj ) {
	}

	public override void commonTapButton( BaseButton obj ) {
		switch( obj.sign ) {
		// Each tap hides the current step and shows the next one, in the order updir, startup,
		// reward.
		case UiNumber.TC_UPDIR:
            TCupdir.gameObject.SetActiveRecursively(false);
            TCstartup.gameObject.SetActiveRecursively(true);
			break;
		
		case UiNumber.TC_STARTUP:
            TCstartup.gameObject.SetActiveRecursively(false);
            TCreward.gameObject.SetActiveRecursively(true);
			break;
		
		case UiNumber.TC_REWARD:
            TCreward.gameObject.SetActiveRecursively(false);
            // Showing tcupdir again lasts only until the end of the frame, when Destroy removes
            // the whole object.
            TCupdir.gameObject.SetActiveRecursively(true);
            // Example: 120 money becomes 200. UpdateData is set to true after the new total is
            // saved.
            PlayData.myMoney += 80;
            PlayData.saveMoney();
            PlayData.UpdateData = true;
            PlayData.saveFirstBuy();
            // With isFirstBuy at 1, a later findTransform in the play scene skips the first-buy
            // branch. CarUpgradeUI.instance is used here without a check, so this path needs the
            // upgrade screen to be present.
            PlayData.isFirstBuy = 1;
            CarUpgradeUI.instance.canTouch = false;
            SenceShowCamera.instance.canMove = false;
            Destroy(gameObject);
			break;
		}
	}

	public override void commonDragButton( BaseButton obj ) {

	}

	void Update() {
		
	}
}

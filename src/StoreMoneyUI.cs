/*
 * Runs a purchase panel with one close button and six buy buttons. On setup it activates its whole
 * hierarchy, turns on touch for the garage and upgrade screens and camera movement, then attaches
 * a ClickButton to each child whose lowercased name matches a constant and tags it with a UiNumber
 * sign. The override handlers tell buttons apart only by that sign. All six buy buttons reach one
 * billing call. The close button and the Escape key both shut the panel by switching touch and
 * camera movement off, clearing the car flags and destroying the object.
 */
using UnityEngine;

public class StoreMoneyUI : BaseUILogic
{
	/// <summary>
	/// Set in findTransform and never cleared in this class; Unity's overloaded null test makes
	/// other code read it as null once this object is destroyed.
	/// </summary>
	public static StoreMoneyUI instance = null;

    public ClickButton doneButton;
    private const string DONE_GROUND = "doneground";
	public ClickButton moneyButton_1;
	private const string MONEY1GROUND = "money1ground";
	public ClickButton moneyButton_2;
	private const string MONEY2GROUND = "money2ground";
	public ClickButton moneyButton_3;
	private const string MONEY3GROUND = "money3ground";
	public ClickButton moneyButton_4;
	private const string MONEY4GROUND = "money4ground";
	public ClickButton moneyButton_5;
	private const string MONEY5GROUND = "money5ground";
	public ClickButton moneyButton_6;
	private const string MONEY6GROUND = "money6ground";

	void Start() {
		init();
	}

	public override void findTransform() {
		instance = this;
		// Activation must come before the search below, because GetComponentsInChildren skips
		// inactive children by default.
		gameObject.SetActiveRecursively(true);
        SenceShowCamera.instance.canMove = true;
        // Implicit bool test on a Unity object: false when the instance is null or its object has
        // been destroyed, so screens that are not open are skipped.
        if (GarageUI.instance)
        {
            GarageUI.instance.canTouch = true;
        }
        if (CarUpgradeUI.instance)
        {
            CarUpgradeUI.instance.canTouch = true;
        }
		
		Transform[] transList = GetComponentsInChildren<Transform>();
		
		// ToLower makes matching case-insensitive, e.g. a child named MONEY3Ground becomes
		// moneyButton_3. A duplicated name gets a ClickButton on every match, and the field keeps
		// the last one visited.
		foreach(Transform trans in transList) {
			if ( trans.name.ToLower().Equals( DONE_GROUND ) ) {
				doneButton = trans.gameObject.AddComponent<ClickButton>();
				doneButton.sign = UiNumber.STOREMONEY_DONE;
				commonButtonSet(doneButton);
			}
			
			if ( trans.name.ToLower().Equals( MONEY1GROUND ) ) {
				moneyButton_1 = trans.gameObject.AddComponent<ClickButton>();
				moneyButton_1.sign = UiNumber.STOREMONEY_1;
				commonButtonSet(moneyButton_1);
			}
			if ( trans.name.ToLower().Equals( MONEY2GROUND ) ) {
				moneyButton_2 = trans.gameObject.AddComponent<ClickButton>();
				moneyButton_2.sign = UiNumber.STOREMONEY_2;
				commonButtonSet(moneyButton_2);
			}
			if ( trans.name.ToLower().Equals( MONEY3GROUND ) ) {
				moneyButton_3 = trans.gameObject.AddComponent<ClickButton>();
				moneyButton_3.sign = UiNumber.STOREMONEY_3;
				commonButtonSet(moneyButton_3);
			}
			if ( trans.name.ToLower().Equals( MONEY4GROUND ) ) {
				moneyButton_4 = trans.gameObject.AddComponent<ClickButton>();
				moneyButton_4.sign = UiNumber.STOREMONEY_4;
				commonButtonSet(moneyButton_4);
			}
			if ( trans.name.ToLower().Equals( MONEY5GROUND ) ) {
				moneyButton_5 = trans.gameObject.AddComponent<ClickButton>();
				moneyButton_5.sign = UiNumber.STOREMONEY_5;
				commonButtonSet(moneyButton_5);
			}
			if ( trans.name.ToLower().Equals( MONEY6GROUND ) ) {
				moneyButton_6 = trans.gameObject.AddComponent<ClickButton>();
				moneyButton_6.sign = UiNumber.STOREMONEY_6;
				commonButtonSet(moneyButton_6);
			}
		}
	}

	/// <summary>
	/// Registers click delegates, then the cube button animation, both through the base class.
	/// </summary>
	public void commonButtonSet( ClickButton clickButton ) {
		commonClickButtonDelegateSet(clickButton);
		commonCubeButtonAnimationSet(clickButton);
	}

	public override bool commonTouchButton( BaseButton obj ) {
		switch( obj.sign ) {
		case UiNumber.STOREMONEY_DONE:
				// The IsPlaying guard leaves a press clip that is already running untouched.
				if ( !obj.animation.IsPlaying(obj.pressAnimationStr) ) {
					obj.animation.Play(obj.pressAnimationStr);
				}
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		
		// Buy buttons have no touch or leave feedback; their action is the billing call at the end
		// of commonTapButton.
		case UiNumber.STOREMONEY_1:
			break;
		case UiNumber.STOREMONEY_2:
			break;
		case UiNumber.STOREMONEY_3:
			break;
		case UiNumber.STOREMONEY_4:
			break;
		case UiNumber.STOREMONEY_5:
			break;
		case UiNumber.STOREMONEY_6:
			break;
		}
		// Returns true for every sign, including signs not listed.
		return true;
	}

	public override void commonLeaveButton( BaseButton obj ) {
		switch( obj.sign ) {
		case UiNumber.STOREMONEY_DONE:
				if ( !obj.animation.IsPlaying(obj.unPressAnimationStr) ) {
					obj.animation.Play(obj.unPressAnimationStr);
				}
			break;
		
		case UiNumber.STOREMONEY_1:
			break;
		case UiNumber.STOREMONEY_2:
			break;
		case UiNumber.STOREMONEY_3:
			break;
		case UiNumber.STOREMONEY_4:
			break;
		case UiNumber.STOREMONEY_5:
			break;
		case UiNumber.STOREMONEY_6:
			break;
		}
	}

	public override void commonTapButton( BaseButton obj ) {
		switch( obj.sign ) {
		// Switches off the touch and camera movement that findTransform switched on, and also
		// turns off touch on ShouYeUI.
		case UiNumber.STOREMONEY_DONE:
                if (GarageUI.instance)
                {
                    GarageUI.instance.canTouch = false;
                }
                if (CarUpgradeUI.instance)
                {
                    CarUpgradeUI.instance.canTouch = false;
                }
                if (ShouYeUI.instance)
                {
                    ShouYeUI.instance.canTouch = false;
                }
                if (SenceShowCamera.instance)
                {
                    SenceShowCamera.instance.canMove = false;
                }
                // When isFeiLun is set and no lose screen exists, the lose screen prefab held by
                // UIshowCT is spawned as the panel closes; the LoseUI null check keeps a second
                // copy from being made.
                if (CarData.isFeiLun && LoseUI.instance == null)
                {
                    GameObject lose = Instantiate(UIshowCT.instance.LoseUI) as GameObject;
                }
                CarData.notMove = false;
                CarData.isPause = false;
                // Destroy takes effect at the end of the frame, so the check after the switch
                // still runs; 146 is not above itself, so the close button never bills.
                Destroy(gameObject);
			break;
		
		case UiNumber.STOREMONEY_1:
			break;
		case UiNumber.STOREMONEY_2:
			break;
		case UiNumber.STOREMONEY_3:
			break;
		case UiNumber.STOREMONEY_4:
			break;
		case UiNumber.STOREMONEY_5:
			break;
		case UiNumber.STOREMONEY_6:
			break;
		}
		// Any sign above STOREMONEY_DONE is a buy button and becomes a zero-based index:
		// STOREMONEY_1 (147) gives 0, STOREMONEY_4 (150) gives 3, STOREMONEY_6 (152) gives 5. The
		// second argument, 2, is passed as is.
		if( obj.sign > UiNumber.STOREMONEY_DONE ) {
			BillManager.instance.callBilling( obj.sign - UiNumber.STOREMONEY_1, 2 );
		}
	}

	public override void commonDragButton( BaseButton obj ) {

	}

	void Update() {
		// Escape key-up closes the panel with the same flag changes as the close button, without
		// the press animation or sound.
		if ( Input.GetKeyUp(KeyCode.Escape) ) {
            if (GarageUI.instance)
            {
                GarageUI.instance.canTouch = false;
            }
            if (CarUpgradeUI.instance)
            {
                CarUpgradeUI.instance.canTouch = false;
            }
            if (ShouYeUI.instance)
            {
                ShouYeUI.instance.canTouch = false;
            }
            if (SenceShowCamera.instance)
            {
                SenceShowCamera.instance.canMove = false;
            }
            if (CarData.isFeiLun && LoseUI.instance == null)
            {
                GameObject lose = Instantiate(UIshowCT.instance.LoseUI) as GameObject;
                CarData.notMove = false;
            }
            CarData.notMove = false;
            CarData.isPause = false;
			Destroy(gameObject);
		}
	}
}

/*
 * Shows a paged gameplay tutorial and holds the car flags while it is open. findTransform sets
 * CarData.isPause and notMove, caches each page, hides every page except accelerate, and attaches
 * a ClickButton to each page's tap area. On levels 5, 6 and 7 when they are not yet achieved, a
 * single page for that level replaces the accelerate page. Taps step through accelerate, brake,
 * balance back and map. Tapping the map page or a level page clears both flags and destroys the
 * overlay, and the map page also calls PlayData.saveFirstPlay.
 */
using UnityEngine;

public class TCUI : BaseUILogic
{
    private const string TC_ACC = "tcaccelerate";
    private const string ACC_GROUND = "accground";
    private const string TC_BRAKE = "tcbrake";
    private const string BRAKE_GROUND = "brakeground";
    private const string TC_BACK = "tcbalanceback";
    private const string BACK_GROUND = "balancebackground";
    private const string TC_MAP = "tcmap";
    private const string MAP_GROUND = "mapground";
    private const string TC_MOVE = "tcmove";
    private const string MOVE_GROUND = "moveground";
    private const string TC_NITRO = "tcnitro";
    private const string NITRO_GROUND = "nitroground";
    private const string TC_YINDAO = "tcyindao";
    private const string YINDAO_GROUND = "yindaoground";
	
	public static TCUI instance = null;
    public ClickButton accelerateButton;
    public ClickButton brakeButton;
    public ClickButton balanceFrontButton;
    public ClickButton balanceBackButton;
	public ClickButton mapButton;
	public ClickButton moveButton;
	public ClickButton nitroButton;
	public ClickButton yindaoButton;
    public Transform TCacc;
    public Transform TCbrake;
    public Transform TCback;
	public Transform TCmap;
	public Transform TCmove;
	public Transform TCnitro;
	public Transform TCyindao;

	void Start() {
		init();
	}

	public override void findTransform() {
		instance = this;
		// Activated first so GetComponentsInChildren, which skips inactive objects by default,
		// reaches every page.
		gameObject.SetActiveRecursively(true);
        // Both flags stay true until a closing tap in commonTapButton clears them.
        CarData.isPause = true;
        CarData.notMove = true;
		
		Transform[] transList = GetComponentsInChildren<Transform>();

        foreach (Transform trans in transList)
        {
            // TCacc is left visible as the default first page.
            if (trans.name.ToLower().Equals(TC_ACC))
            {
                TCacc = trans;
            }
			if ( trans.name.ToLower().Equals( ACC_GROUND ) ) {
				accelerateButton = trans.gameObject.AddComponent<ClickButton>();
				accelerateButton.sign = UiNumber.TC_ACC;
				commonButtonSet(accelerateButton);
			}
			if ( trans.name.ToLower().Equals( BRAKE_GROUND ) ) {
				brakeButton = trans.gameObject.AddComponent<ClickButton>();
				brakeButton.sign = UiNumber.TC_BRAKE;
				commonButtonSet(brakeButton);
			}
            if (trans.name.ToLower().Equals(TC_BRAKE))
            {
                TCbrake = trans;
                // Brake, balance back and map start hidden and are shown one at a time by
                // commonTapButton.
                TCbrake.gameObject.SetActiveRecursively(false);
            }
            if (trans.name.ToLower().Equals(BACK_GROUND))
			{
				balanceBackButton = trans.gameObject.AddComponent<ClickButton>();
				balanceBackButton.sign = UiNumber.TC_BACK;
				commonButtonSet(balanceBackButton);
            }
            if (trans.name.ToLower().Equals(TC_BACK))
            {
                TCback = trans;
                TCback.gameObject.SetActiveRecursively(false);
            }
			if ( trans.name.ToLower().Equals( MAP_GROUND ) ) {
				mapButton = trans.gameObject.AddComponent<ClickButton>();
				mapButton.sign = UiNumber.TC_MAP;
				commonButtonSet(mapButton);
			}
			if ( trans.name.ToLower().Equals( TC_MAP ) ) {
				TCmap = trans;
				TCmap.gameObject.SetActiveRecursively(false);
			}
			if ( trans.name.ToLower().Equals( MOVE_GROUND ) ) {
				moveButton = trans.gameObject.AddComponent<ClickButton>();
				moveButton.sign = UiNumber.TC_MOVE;
				commonButtonSet(moveButton);
			}
			if ( trans.name.ToLower().Equals( TC_MOVE ) ) {
				TCmove = trans;
				// The level pages read TCacc, so tcaccelerate must come before tcmove, tcnitro and
				// tcyindao in GetComponentsInChildren's hierarchy order, or TCacc is still null
				// here. Example: GuanQiaNumber 6 with LevelAchieve[0,5] at 0 shows tcmove instead
				// of tcaccelerate; once that entry is 1 or more, tcmove hides and the normal chain
				// runs.
				if ( PlayData.LevelAchieve[0,5] < 1 && PlayData.GuanQiaNumber==6) {
					TCacc.gameObject.SetActiveRecursively(false);
					TCmove.gameObject.SetActiveRecursively(true);
				} else {
					TCmove.gameObject.SetActiveRecursively(false);
				}
			}
			if ( trans.name.ToLower().Equals( NITRO_GROUND ) ) {
				nitroButton = trans.gameObject.AddComponent<ClickButton>();
				nitroButton.sign = UiNumber.TC_NITRO;
				commonButtonSet(nitroButton);
			}
			if ( trans.name.ToLower().Equals( TC_NITRO ) ) {
				TCnitro = trans;
				// Same pattern for level 5 with LevelAchieve[0,4]; in all three checks the column
				// is the level number minus one.
				if ( PlayData.LevelAchieve[0,4] < 1 && PlayData.GuanQiaNumber==5) {
					TCacc.gameObject.SetActiveRecursively(false);
					TCnitro.gameObject.SetActiveRecursively(true);
				} else {
					TCnitro.gameObject.SetActiveRecursively(false);
				}
			}
			if ( trans.name.ToLower().Equals( YINDAO_GROUND ) ) {
				yindaoButton = trans.gameObject.AddComponent<ClickButton>();
				yindaoButton.sign = UiNumber.TC_YINDAO;
				commonButtonSet(yindaoButton);
			}
			if ( trans.name.ToLower().Equals( TC_YINDAO ) ) {
				TCyindao = trans;
				if ( PlayData.LevelAchieve[0,6] < 1 && PlayData.GuanQiaNumber==7) {
					TCacc.gameObject.SetActiveRecursively(false);
					TCyindao.gameObject.SetActiveRecursively(true);
				} else {
					TCyindao.gameObject.SetActiveRecursively(false);
				}
			}
		}


	}

	/// <summary>
	/// Click delegates only; no cube press animation is set up.
	/// </summary>
	public void commonButtonSet( ClickButton clickButton ) {
		commonClickButtonDelegateSet(clickButton);
	}

	public override bool commonTouchButton( BaseButton obj ) {
		switch( obj.sign ) {
		case UiNumber.TC_ACC:
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		case UiNumber.TC_BRAKE:
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
            break;
		case UiNumber.TC_FRONT:
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
			break;
		case UiNumber.TC_BACK:
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
            break;
		case UiNumber.TC_YINDAO:
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
            break;
		case UiNumber.TC_NITRO:
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
            break;
		case UiNumber.TC_MAP:
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
            break;
		case UiNumber.TC_MOVE:
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
            break;
        }
		// Returns true for every sign; touching a page only plays the click sound.
		return true;
	}

	public override void commonLeaveButton( BaseButton obj ) {
	}

	public override void commonTapButton( BaseButton obj ) {
		switch( obj.sign ) {
		// The default chain goes accelerate to brake, brake to balance back, and balance back to
		// map. Each step needs both the current page and the next page to have been found.
		case UiNumber.TC_ACC:
			TCacc.gameObject.SetActiveRecursively(false);
			TCbrake.gameObject.SetActiveRecursively(true);
			break;
		
		case UiNumber.TC_BRAKE:
            TCbrake.gameObject.SetActiveRecursively(false);
            TCback.gameObject.SetActiveRecursively(true);
			break;
		
		case UiNumber.TC_FRONT:
			break;
		
		case UiNumber.TC_BACK:
            TCback.gameObject.SetActiveRecursively(false);
            TCmap.gameObject.SetActiveRecursively(true);
			break;
		
		case UiNumber.TC_YINDAO:
			// Level pages close the tutorial at once, after clearing the pause and movement flags.
			CarData.isPause = false;
			CarData.notMove = false;
			Destroy(gameObject);
			break;
		
		case UiNumber.TC_NITRO:
			CarData.isPause = false;
			CarData.notMove = false;
			Destroy(gameObject);
			break;
		
		case UiNumber.TC_MAP:
			CarData.isPause = false;
			CarData.notMove = false;
			// Only the end of the default chain calls saveFirstPlay; the level pages close without
			// it.
			PlayData.saveFirstPlay();
			Destroy(gameObject);
			break;
		
		case UiNumber.TC_MOVE:
			CarData.isPause = false;
			CarData.notMove = false;
			Destroy(gameObject);
			break;
		}
	}

	public override void commonDragButton( BaseButton obj ) {

	}

	void Update() {
		
	}

}

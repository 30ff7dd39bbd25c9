/*
 * Shows a rating prompt with yes and no buttons, both of which play a click sound on touch.
 * Tapping yes calls Platform.rate; tapping no, or pressing Escape, dismisses the prompt, and each
 * path turns off canTouch on the screens that are present and destroys the prompt. After any tap,
 * GamingResultUI's FinalPai is moved to layer 9 and Platform.hideFreatureView is called.
 */
using UnityEngine;
using System;

public class RateUI : BaseUILogic {

    // button name
    private const string YES_GROUND = "yesground";
    private const string NO_GROUND = "noground";

    public static RateUI instance; 

    // ClickButton
    public ClickButton yesButton = null;
    public ClickButton noButton = null;

	// Use this for initialization
	void Start () {
        init();
	}

    public override void findTransform()
    {
        instance = this;
        gameObject.SetActiveRecursively(true);

        // Children are matched by lower-cased name, so names must equal these constants ignoring
        // case.
        foreach(Transform t in GetComponentsInChildren<Transform>())
        {
            if(t.name.ToLower().Equals(YES_GROUND))
            {
                yesButton = t.gameObject.AddComponent<ClickButton>();
                yesButton.sign = UiNumber.RATE_YES;
                commonButtonSet(yesButton);
            }
            if(t.name.ToLower().Equals(NO_GROUND))
            {
                noButton = t.gameObject.AddComponent<ClickButton>();
                noButton.sign = UiNumber.RATE_NO;
                commonButtonSet(noButton);
            }
        }
    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        switch(obj.sign)
        {
                 // yes
            case UiNumber.RATE_YES:
                      Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                      break;
                      // no
            case UiNumber.RATE_NO:
                      Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
                      break;
        }
        // Returns true for every sign.
        return true;
    }
    public override void commonLeaveButton(BaseButton obj)
    {
       
    }

    public override void commonTapButton(BaseButton obj)
    {
            // Yes only changes GamingResultUI.canTouch, while no also changes GarageUI.canTouch.
            switch(obj.sign)
            {
                // yes
                case UiNumber.RATE_YES:
                        Platform.rate();
                        if (GamingResultUI.instance)
                        {
                            GamingResultUI.instance.canTouch = false;
                        }
                        Destroy(gameObject);
                    break;
                    // no
                case UiNumber.RATE_NO:
                    if (GarageUI.instance)
                    {
                        GarageUI.instance.canTouch = false;
                    }
                    if (GamingResultUI.instance)
                    {
                        GamingResultUI.instance.canTouch = false;
                    }
                    Destroy(gameObject);
                    break;
            }
        // Runs after the switch for any sign, even one matching neither case; Destroy is deferred,
        // so these calls still run.
        if (GamingResultUI.instance)
        {
            GamingResultUI.instance.FinalPai.layer = 9;
        }
        Platform.hideFreatureView();
    }
    
    public override void commonDragButton(BaseButton obj)
    {
       
    }
	
    void Update () {
        // Escape behaves like no but skips the FinalPai layer change and hideFreatureView.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if(GarageUI.instance)
            {
                GarageUI.instance.canTouch = false;
            }
            if(GamingResultUI.instance)
            {
                GamingResultUI.instance.canTouch = false;
            }
            Destroy(gameObject);
        }
	}

}

/*
 * Drives the credits panel. Setup finds the child named creditsreturn, turns it into a ClickButton
 * with press and unpress animations, and sets canTouch on the ShouYeUI instance when one exists.
 * Pressing and releasing animate the button through its Animation and, while CarData.isPause is
 * set, also through PauseAnimationPlay. Tapping return or pressing Escape clears that canTouch
 * flag and CarData.isPauseUI, then destroys the panel. On the play level, a tap while appreciation
 * is still 0 first saves it and opens the DailyRewardTwo panel.
 */
using UnityEngine;
using System;


public class CreditsUI : BaseUILogic
{
    public ClickButton returnButton;
    private const string CREDITS_RETURN = "creditsreturn";

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
       gameObject.SetActiveRecursively(true);
       // Names are compared lower-cased. PauseAnimationPlay is added before the button, so the
       // handlers below can fetch it from the button's object.
       foreach (Transform child in GetComponentsInChildren<Transform>())
            {
                if (child.name.ToLower().Equals(CREDITS_RETURN))
                {
                    child.gameObject.AddComponent<PauseAnimationPlay>();
                    returnButton = child.gameObject.AddComponent<ClickButton>();
                    returnButton.sign = UiNumber.CREDITS_RETURN;
                    commonButtonSet(returnButton);
                }

            }

        if (ShouYeUI.instance)
        {
            ShouYeUI.instance.canTouch = true;
        }
    }

    public void showReward()
    {
        GameObject _dailyRewardTwoUI = Instantiate(UIshowCT.instance.DailyRewardTwo) as GameObject;
        // RewardName is the text DailyRewardTwoUI writes into its reward label.
        PlayData.RewardName = PlayData.APPRECIATION;
        Destroy(gameObject);

    }

    public void commonButtonSet(ClickButton clickButton)
    {
        commonClickButtonDelegateSet(clickButton);
        commonCubeButtonAnimationSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.CREDITS_RETURN:
                if (!obj.animation.IsPlaying(obj.pressAnimationStr))
                {
                    obj.animation.Play(obj.pressAnimationStr);
                }
                // The second player runs only while paused, and only if it is not already playing
                // the press clip.
                if(CarData.isPause && !obj.gameObject.GetComponent<PauseAnimationPlay>().isPlayAnimation(obj.pressAnimationStr))
                {
                    obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.pressAnimationStr);
                }
                break;
        }
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.CREDITS_RETURN:
                if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
            {
                obj.animation.Play(obj.unPressAnimationStr);
            }
                if(CarData.isPause)
            {
                obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
            }
                break;
        }
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.CREDITS_RETURN:
                if(ShouYeUI.instance)
                {
                    ShouYeUI.instance.canTouch = false;
                }
                // The reward shows only when appreciation is 0 on the play level. showReward
                // destroys the panel itself, and the lines after this block still run as for any
                // other tap.
                if (PlayData.appreciation == 0 && Application.loadedLevel == ApplicationLevel.PLAY_SENCE)
                {
                    CarData.isPauseUI = false;
                    PlayData.saveAppreciation();
                    showReward();
                }
                CarData.isPauseUI = false;
                Destroy(gameObject);
                Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);

                break;
        }
    }

    public override void commonDragButton(BaseButton obj)
    {
    }

    void Update()
    {
        // Escape closes the panel like the return button, but without the sound or the reward
        // check.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (ShouYeUI.instance)
            {
                ShouYeUI.instance.canTouch = false;
            }
            CarData.isPauseUI = false;
            Destroy(gameObject);
        }     
    }
}

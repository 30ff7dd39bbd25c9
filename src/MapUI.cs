/*
 * Wires two buttons found by child name: each gets a PauseAnimationPlay and a ClickButton tagged
 * with its UiNumber sign, then goes through the base class's delegate and animation setters. Touch
 * and leave play the press and unpress clips through PauseAnimationPlay instead of the Animation,
 * and a tap picks its action by sign. Either action destroys this prompt.
 */
using UnityEngine;

/// <summary>
/// Map prompt, shown with the game paused when no map is left: Get opens the cash store (which
/// unpauses when it closes), No resumes. Its buttons animate on unscaled time, as the pause menu's.
/// </summary>
public class MapUI : BaseUILogic
{
    private const string GET_GROUND = "getground";
    private const string NO_GROUND = "noground";

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        gameObject.SetActiveRecursively(true);
        foreach (Transform childTransform in GetComponentsInChildren<Transform>())
        {
            if (childTransform.name.ToLower().Equals(GET_GROUND)) addButton(childTransform, UiNumber.MAP_GET);
            if (childTransform.name.ToLower().Equals(NO_GROUND)) addButton(childTransform, UiNumber.MAP_NO);
        }
    }

    private void addButton(Transform childTransform, int sign)
    {
        // Every button needs this component, because touch and leave fetch it with no null check.
        childTransform.gameObject.AddComponent<PauseAnimationPlay>();
        ClickButton clickButton = childTransform.gameObject.AddComponent<ClickButton>();
        clickButton.sign = sign;
        commonClickButtonDelegateSet(clickButton);
        commonCubeButtonAnimationSet(clickButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        PauseAnimationPlay play = obj.gameObject.GetComponent<PauseAnimationPlay>();
        // This is true only while the same clip is still within its length on the real-time clock,
        // so repeated touches do not restart it.
        if (!play.isPlayAnimation(obj.pressAnimationStr))
        {
            play.playAniamtion(obj.pressAnimationStr);
        }
        Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        obj.gameObject.GetComponent<PauseAnimationPlay>().playAniamtion(obj.unPressAnimationStr);
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiNumber.MAP_GET:
                GameObject store = Instantiate(UIshowCT.instance.StoreMoneyUI) as GameObject;
                Destroy(gameObject);
                break;
            case UiNumber.MAP_NO:
                // Only this path clears the pause here; Get leaves the flag set.
                CarData.isPause = false;
                Destroy(gameObject);
                break;
        }
    }

    public override void commonDragButton(BaseButton obj)
    {
    }
}

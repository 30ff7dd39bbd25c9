using UnityEngine;

/// <summary>
/// Level map view, opened by the play screen's map button after it removed the car and hid the
/// play and display screens. Return brings them back and respawns the car at the start.
/// </summary>
public class MapViewUI : BaseUILogic
{
    private const string RETURN_GROUND = "returnground";

    void Start()
    {
        init();
    }

    public override void findTransform()
    {
        gameObject.SetActiveRecursively(true);
        foreach (Transform childTransform in GetComponentsInChildren<Transform>())
        {
            if (childTransform.name.ToLower().Equals(RETURN_GROUND))
            {
                ClickButton returnButton = childTransform.gameObject.AddComponent<ClickButton>();
                returnButton.sign = UiNumber.MAP_VIEW_RETURN;
                commonClickButtonDelegateSet(returnButton);
                commonCubeButtonAnimationSet(returnButton);
            }
        }
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        if (!obj.animation.IsPlaying(obj.pressAnimationStr))
        {
            obj.animation.Play(obj.pressAnimationStr);
        }
        Audio.instance.playSound(Audio.STATE_AUDIO_NAME.BUTTON_BGM);
        return true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        if (!obj.animation.IsPlaying(obj.unPressAnimationStr))
        {
            obj.animation.Play(obj.unPressAnimationStr);
        }
    }

    public override void commonTapButton(BaseButton obj)
    {
        if (obj.sign == UiNumber.MAP_VIEW_RETURN)
        {
            GamingClickUI play = GamingClickUI.instance;
            play.gameObject.SetActiveRecursively(true);
            // The counters this level type does not use stay hidden, as when the play screen opened.
            play.display.gameObject.SetActiveRecursively(play.guanqiaType != 0);
            play.huowu.gameObject.SetActiveRecursively(play.guanqiaType == 1);
            play.star.gameObject.SetActiveRecursively(play.guanqiaType == 2);
            GamingDisplayUI.instance.gameObject.SetActiveRecursively(true);
            // Control respawns the car at the start, as the reset button makes it.
            CarData.CarReset = true;
            Destroy(gameObject);
        }
    }

    public override void commonDragButton(BaseButton obj)
    {
    }
}

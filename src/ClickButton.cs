/*
 * Turns a screen-space GUITexture into a press-and-release button by running a small state machine
 * over newState every frame and reporting each step through touchDelegate, clickDelegate and
 * leaveDelegate. Desktop builds read the left mouse button; Android reads every active touch. A
 * press only registers when the touch delegate returns true. A release inside the area while in
 * TOUCH or MOVE fires click, and losing the pointer with a press pending fires leave. Both paths
 * end in reset, so the button is back at WAIT after every finished or abandoned press.
 */
using UnityEngine;

public class ClickButton : BaseButton
{
    public CarController carController;

    void Start()
    {
        oldState = ButtonState.WAIT;
        newState = ButtonState.WAIT;
    }

    void Update()
    {
        // A negative width or height is turned positive over the same pixels so inArea sees a
        // normal rectangle; for example x=100, width=-40 becomes x=60, width=40.
        rect = guiTexture.GetScreenRect();
        if (rect.width < 0)
        {
            rect.width = -rect.width;
            rect.x -= rect.width;
        }
        if (rect.height < 0)
        {
            rect.height = -rect.height;
            rect.y -= rect.height;
        }
        if (Application.platform != RuntimePlatform.Android)
        {
            if (inArea(Input.mousePosition))
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (touch())
                        newState = ButtonState.TOUCH;
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    if (newState == ButtonState.TOUCH
                        || newState == ButtonState.MOVE)
                    {
                        newState = ButtonState.CLICK;
                        click();
                    }
                }
                else if (Input.GetMouseButton(0))
                {
                    if (newState == ButtonState.WAIT
                        || newState == ButtonState.MOVE)
                    {
                        if (touch())
                            newState = ButtonState.TOUCH;
                    }
                }
            }
            else
            {
                // The pointer left the area with a press pending, so the press is cancelled
                // without a click.
                if (newState == ButtonState.TOUCH
                        || newState == ButtonState.MOVE)
                {
                    leave();
                }
            }
        }
        else
        {
            if (Input.touchCount > 0)
            {
                // isTouch records whether any touch this frame lies inside the area; each finger
                // is checked, and one inside is enough to keep a press alive.
                isTouch = false;
                for (int i = 0; i < Input.touches.Length; i++)
                {
                    Touch t = Input.touches[i];
                    if (inArea(t.position))
                    {
                        isTouch = true;
                        if (t.phase == TouchPhase.Began)
                        {
                            if (newState == ButtonState.WAIT)
                                if (touch())
                                    newState = ButtonState.TOUCH;
                        }
                        else if (t.phase == TouchPhase.Moved)
                        {
                            // A finger sliding onto the button from WAIT enters MOVE rather than
                            // TOUCH; both states release into a click.
                            if (newState == ButtonState.WAIT)
                                if (touch())
                                    newState = ButtonState.MOVE;
                        }
                        else if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                        {
                            if (newState == ButtonState.TOUCH
                                || newState == ButtonState.MOVE)
                            {
                                newState = ButtonState.CLICK;
                                click();
                            }
                        }
                    }
                }
                if (!isTouch)
                {
                    if (newState == ButtonState.TOUCH
                            || newState == ButtonState.MOVE)
                    {
                        leave();
                    }
                }
            }
            else
            {
                // With no touches at all every finger has lifted, so a pending press is abandoned.
                if (newState == ButtonState.TOUCH
                        || newState == ButtonState.MOVE)
                {
                    leave();
                }
            }
        }

    }

    public bool touch()
    {
        return touchDelegate(this);
    }

    /// <summary>
    /// The click delegate runs first and then leave, so the leave delegate also fires after every
    /// click, not only on cancel.
    /// </summary>
    public void click()
    {
        clickDelegate(this);
        leave();
    }

    public void leave()
    {
        leaveDelegate(this);
        reset();
    }

    public void reset()
    {
        newState = ButtonState.WAIT;
    }
}

/*
 * Trigger handler on the car. It plays the collision sound when the car hits solid scenery faster
 * than limitSpeed, and counts the three named cargo objects entering or leaving, keeping the count
 * within 0 to 3.
 */
using UnityEngine;

public class Audio_Collision : MonoBehaviour
{
    private float limitSpeed = 0.5f;

    string XIGUA = "xigua(clone)";
    string BOX_CUBE = "boxcube(clone)";
    string ICE_CUBE = "icecube(clone)";

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider collider)
    {
        // Names are lowercased before comparing, so "XiGua(Clone)" also counts as cargo. Trigger
        // colliders and cargo never produce the crash sound.
        if (!collider.isTrigger && !collider.name.ToLower().Equals(XIGUA)
            && !collider.name.ToLower().Equals(BOX_CUBE) && !collider.name.ToLower().Equals(ICE_CUBE)
            && CarData.CarSpeed > limitSpeed)
        {
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.CAR_COLLISION);
        }

        if (collider.name.ToLower().Equals(XIGUA) || collider.name.ToLower().Equals(BOX_CUBE) || collider.name.ToLower().Equals(ICE_CUBE))
        {
            if (CarData.huowuNumber < 3)
                CarData.huowuNumber++;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.name.ToLower().Equals(XIGUA) || collider.name.ToLower().Equals(BOX_CUBE) || collider.name.ToLower().Equals(ICE_CUBE))
        {
            if (CarData.huowuNumber > 0)
                CarData.huowuNumber--;
        }
    }
}

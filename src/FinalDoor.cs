/*
 * Ends a level when the car enters this trigger: it shows the result screen, counts down to a
 * full-screen ad, reports the pass and sets the finish flags in CarData. After that, Update brakes
 * the car's x velocity to a stop.
 */
using UnityEngine;

public class FinalDoor : MonoBehaviour
{
    private const string PAUSE_UI = "pauseui";
    private const string RESULT_UI = "resultui(clone)";
    //
    public static FinalDoor instance;
    private Transform parent;
    private Transform UI_Transform;
    public GameObject myCar;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The result UI is searched under the grandparent, which must be the level root that
        // Control parents the ResultUI clone to.
        parent = gameObject.transform.parent;
        parent = parent.parent;
        foreach (Transform go in parent.GetComponentsInChildren<Transform>())
        {
            if (go.name.ToLower().Equals(RESULT_UI))
            {
                UI_Transform = go;
            }
        }
        CarData.isFinished = false;
    }

    void Update()
    {
        //结束后平滑停止
        if(CarData.FinishedGame){
            Vector3 finalVelocity = myCar.rigidbody.velocity;
            // Removes 5% of x velocity per frame and snaps it to 0 below 0.2; from 10 it drops to
            // 9.5, then to 9.025.
            finalVelocity.x = (finalVelocity.x -finalVelocity.x*0.05f);
            if(Mathf.Abs(finalVelocity.x)<0.2f){
                finalVelocity.x = 0;
            }
            myCar.rigidbody.velocity = finalVelocity;
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (!CarData.FinishedGame)
        {
            // Only the object named CarData.CarName counts, and only while isFeiLun is not set.
            if (!CarData.isFinished && !CarData.isFeiLun && collider.name.ToLower().Equals(CarData.CarName))
            {
                UI_Transform.gameObject.SetActiveRecursively(true);
                GamingResultUI.instance.resultCount();
				//A:PageView
				Platform.showFreatureView(2);
                
                
                //A:FullScreenAd
                PlayData.resultAdTime--;
                // resultAdTime counts passes; when it reaches 0 it restarts at resetTime, and an
                // ad shows unless one is already up.
                if(PlayData.resultAdTime<=0){
                    PlayData.resultAdTime = PlayData.resetTime;
                    if(!Platform.checkScreenViewIsShowing()){
                        Platform.overScreenShowView();
                    }
                }

                Platform.passLevelFlurrySend(((Application.loadedLevel - ApplicationLevel.SENCE_BASE) * 16 + PlayData.GuanQiaNumber).ToString());
		
				if (Audio.instance.GAME_PLAY_BGM.audio.volume >= 0.1f) {
					Audio.instance.GAME_PLAY_BGM.audio.volume  = 0.1f;
				}
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.GAME_VICTOR);//播放游戏胜利音乐
				CarData.isFinished = true;
				CarData.isStart = false;
				CarData.FinishedGame = true;
				CarData.notMove = true;
				
            }
        }
    }

    void EndIsFinished()
    {
        CarData.isFinished = false;
    }
}

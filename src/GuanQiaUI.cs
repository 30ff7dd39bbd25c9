/*
 * Scrolls the horizontal strip of level cards for whichever map UI it sits under. Awake identifies
 * the map by its grandparent's name and attaches the matching per-card controller to every child
 * whose name has at most two characters. It also starts the strip at a position derived from that
 * map's unlock progress. Update reads mouse input (except on Android) or first-touch input that
 * begins in the bottom Border fraction of the screen, and it turns horizontal drag into an x
 * offset. After release it keeps easing the offset so the strip coasts, and the result is clamped
 * between minPosX and maxPosX.
 */
using UnityEngine;

public class GuanQiaUI : MonoBehaviour
{
	
    //缩小关卡的分辨率
    private const float Border = 0.20625f;
    //关卡过度时的时间
    private const float PosTime = 0.7f;
	/// <summary>
	/// These are compared against the lowercased names of instantiated prefabs, which Unity
	/// suffixes with "(clone)".
	/// </summary>
	private const string DESERTUI = "desertui(clone)";
	private const string BATTLEUI = "battleui(clone)";	
	private const string POLARUI = "polarui(clone)";
	private const string GRASSUI = "grassui(clone)";
    //引用当前UI
    public static GuanQiaUI instance;
	
	public bool isChoosed = false;		//怪车是否已被选择
	public int chooseNumber = 0;		//选择的怪车卡片编号
    //最小起始坐标
    private float minPosX = -3.16f;
    //开始坐标
    private Vector3 startPos;
    //移动坐标
    private Vector3 movePos;
    //向左的最大位置
    private float maxPosX;
    //渐变的时间
    private float tempTime ;
    //渐变的坐标
    private Vector3 oldTimePos ;
    //手指滑动速度控制
    private float maxMoveLeave = 10;
    private float maxMoveTouch = 1;

    private float currentPos_X;
    private bool leave = false;
    private bool isTouch = false;
    private float ChangePosX;
    private bool isFanYe;
    //坐标
    private Vector3 wantedPos = Vector3.zero;
    //速度
    private float PosDamping_X = 5f;
	
    void Awake()
    {
        instance = this;
        tempTime = PosTime;
        oldTimePos = transform.position;
		if(transform.parent.parent.name.ToLower().Equals(DESERTUI))
		{
			// For progress n above 1 the strip starts at n * -3.16 / 16; n = 8 gives -1.58,
			// halfway to minPosX, and n of 1 or less keeps the scene position.
			if(PlayData.LevelLock[0]>1)
				oldTimePos.x = PlayData.LevelLock[0]*minPosX/16;
			
			foreach (Transform child in GetComponentsInChildren<Transform>())
			{
				// Cards are recognized by names of one or two characters, and each card controller
				// parses that name as its level number.
				if(child.name.Length<=2)
				child.gameObject.AddComponent<DesertGuanQiaCT>();
			}
			
		}
		else if(transform.parent.parent.name.ToLower().Equals(BATTLEUI))
		{
			if(PlayData.LevelLock[2]>1)
				oldTimePos.x = PlayData.LevelLock[2]*minPosX/16;
			foreach (Transform child in GetComponentsInChildren<Transform>())
			{
				if(child.name.Length<=2)
				child.gameObject.AddComponent<BattleGuanQiaCT>();
			}
		}
		else if(transform.parent.parent.name.ToLower().Equals(POLARUI))
		{
			if(PlayData.LevelLock[1]>1)
				oldTimePos.x = PlayData.LevelLock[1]*minPosX/16;
			foreach (Transform child in GetComponentsInChildren<Transform>())
			{
				if(child.name.Length<=2)
				child.gameObject.AddComponent<PolarGuanQiaCT>();
			}
		}
		else if(transform.parent.parent.name.ToLower().Equals(GRASSUI))
		{
			if(PlayData.LevelLock[3]>1)
				oldTimePos.x = PlayData.LevelLock[3]*minPosX/16;
			foreach (Transform child in GetComponentsInChildren<Transform>())
			{
				if(child.name.Length<=2)
				child.gameObject.AddComponent<GrassGuanQiaCT>();
			}
		}
		transform.position = oldTimePos;
		Platform.hideFreatureView();
	}
	
    // Update is called once per frame
    void Update()
    {
        #region 鼠标滑动输入
        // The mouse block is skipped on Android, while the touch block below runs on every
        // platform.
        if (Application.platform != RuntimePlatform.Android)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 temp = Input.mousePosition;
                // Drags count only when they start in the bottom 0.20625 of the screen; on a
                // screen 480 pixels high that is below 99 pixels.
                if (temp.y < Border * Screen.height)
                {
                    isTouch = true;
                    leave = false;
                    startPos = Input.mousePosition;
                    movePos = startPos;
                    isFanYe = true;
                }
            }
            else if (Input.GetMouseButton(0))
            {
                if (isTouch)
                {
                    movePos = Input.mousePosition;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (isTouch)
                {
                    isTouch = false;
                    leave = true;
                    movePos = Input.mousePosition;

                }
            }
        }
        #endregion
        #region 当前关卡滚动条的移动

        // Any active touch clears leave, so a new touch stops a coast in progress.
        if (Input.touchCount > 0)
        {
            leave = false;
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                if (isTouch)
                {
                    isTouch = false;
                    leave = true;
                    movePos = touch.position;
                }
            }
            else if (touch.phase == TouchPhase.Began)
            {
                if (touch.position.y < Border * Screen.height)
                {
                    startPos = touch.position;
                    movePos = startPos;
                    isTouch = true;
                    isFanYe = true;
                }
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                if (isTouch)
                {
                    movePos = touch.position;
                }
            }
        }
        // The slide sound plays once per gesture, on the first frame the pointer has moved.
        if (startPos != movePos && isFanYe)
        {
            Audio.instance.playSound(Audio.STATE_AUDIO_NAME.GUANQIA_SLIP_BGM);
            isFanYe = false;
        }
        if (leave)
        {
            // While coasting, startPos closes 5 * deltaTime of the remaining gap each frame. With
            // a 300-pixel gap at 60 fps on an 800-wide screen, it moves 25 pixels, giving an
            // offset of 25 * 10 / 800 = 0.3125.
            float tempPos = Mathf.Lerp(startPos.x, movePos.x, PosDamping_X * Time.deltaTime);
            ChangePosX = (tempPos - startPos.x) * maxMoveLeave / Screen.width;
            startPos.x = tempPos;
        }
        else
        {
            // While dragging, the offset is the pixel change since the last frame divided by
            // screen width, so a full-width drag moves one unit. Resetting startPos each frame
            // keeps the deltas from adding up, and with no input the offset is zero.
            ChangePosX = (movePos.x - startPos.x) * maxMoveTouch / Screen.width;
            startPos.x = movePos.x;
            startPos.y = movePos.y;
        }
        #endregion
        #region 关卡控制模块
        currentPos_X = transform.position.x;
        wantedPos = transform.position;
        wantedPos.x = currentPos_X + ChangePosX;
        // maxPosX keeps its default of 0, so the strip cannot move right of x = 0.
        if (wantedPos.x > maxPosX)
        {
            wantedPos.x = maxPosX;
        }
        if (wantedPos.x < minPosX)
        {
            wantedPos.x = minPosX;
        }
        //按速度移动关卡
        transform.position = wantedPos;
        #endregion
		
    }
}

/*
 * Drives an orbiting view of the showcase scene: the attached object's pitch and yaw follow mouse
 * or touch drags, and after a release the yaw keeps turning and slows down. Awake sets the
 * singleton and initializes globals and the platform. After Platform.lanuchWaitTime it calls
 * hideFakeLoading, which starts the frame counter and runs mainInit to build the scene, UI and
 * car. Update then runs one-off platform steps on frames 2 to 4 of that counter and, while canMove
 * is false, turns input into rotation.
 */
using UnityEngine;

public class SenceShowCamera : MonoBehaviour
{   
	/// <summary>
	/// Fractions of screen height (Border, UpBorder) and screen width (BorderX) that bound the area
	/// where a press is accepted while inXuanGuan is set.
	/// </summary>
	private const float Border = 0.20625f;
	private const float UpBorder = 0.895f;
	private const float BorderX = 0.7f;
	
	
	/// <summary>
	/// Assigned in Awake, so the most recently awakened instance is the one other code reaches.
	/// </summary>
	public static SenceShowCamera instance;
	
	public GameObject myCar;
	
	public GameObject myUI;
	
	public GameObject dixing;
	
	public Transform myCamera;
	
	/// <summary>
	/// Also the upper pitch clamp in Update; a vertical drag across the full screen height maps to
	/// this many degrees.
	/// </summary>
	private float maxAngleX = 90.0f;
	
    private float maxAngleTouchY = 90.0f;
	
	/// <summary>
	/// Degrees per full screen width for the coasting spin after release; a live drag uses
	/// maxAngleTouchY instead.
	/// </summary>
	private float maxAngelLeaveY = 3600.0f;
	
	private Vector3 startPos = Vector3.zero;
	
	private Vector3 movePos = Vector3.zero;
	
	private float minAngleX = 0;
	
	private Vector3 wantedRotationAngle = Vector3.zero;
	
    /// <summary>
    /// Fraction of the remaining horizontal gap that startPos.x closes per second while coasting.
    /// </summary>
    private float RotationDamping_X = 1;
    
	private float currentRotationAngle_Y;
    
	private float currentRotationAngle_X;
    
	private bool leave = false;
    
	private float ChangeRotationX;
	
	private float ChangeRotationY;
	
	public bool isCanCount;
	
	public int count;
	
	public bool canMove;
	
	public bool zhutiGarage;
	
	public bool guanqiaGarage;
	
	//----------------------------------------------
	
	public bool inXuanGuan;
	
	public int GuanQiaNum;
	
	/// <summary>
	/// Set only when a press begins inside the accepted area, so the moves and release of a press
	/// that started outside are ignored.
	/// </summary>
	private bool isTouch;
	
	
	private void Awake()
	{
		instance=this;
		
		GlobalDefine.property();
			
		Platform.platFormInit();
		
        // Setup is deferred; until the invoke fires, isCanCount stays false and the counter in
        // Update does not run.
        Invoke("hideFakeLoading", Platform.lanuchWaitTime);
	}
	
	private void hideFakeLoading ()
	{
		isCanCount = true;
		
		mainInit();
	}
	
	private void hideLoading ()
    {
		Platform.hideFakeLoading();
	}
	
	private void mainInit ()
	{
		PlayData.init();
		
		PlayData.startFriction = 5;
		
		// The scene replacement, its static batching and the single far lightmap are applied only
		// when PhoneLevel is above -1.
		if (GlobalDefine.PhoneLevel > -1)
		{
			Object.Destroy(dixing);
			
			dixing = Instantiate(Resources.Load("sence_show")) as GameObject;
			
			StaticBatchingUtility.Combine(dixing);
			
			Texture2D tempLightmap= Resources.Load("HongBeiTexture/SenceShow/LightmapFar-0") as Texture2D;
			
			LightmapData[] lightData=new LightmapData[1];
			
			lightData[0]=new LightmapData();
			
			lightData[0].lightmapFar=tempLightmap;
			
			LightmapSettings.lightmaps=lightData;
			
			
		}
		
		Audio.instance.playSound(Audio.STATE_AUDIO_NAME.SHOW_UI_BGM);
		
		myUI = Instantiate(PlayData.GameUI) as GameObject;
		
		// PlayData.CarNumber indexes CarShowCT's car array, so it must be within that array's
		// bounds.
		myCar = Instantiate(CarShowCT.instance.myCar[PlayData.CarNumber]) as GameObject;
		
		CarData.isAcc = false;
		
		CarData.isEndAcc = true;
		
		CarData.isBack = false;
		
		CarData.isBaoZha = false;
		
		CarData.isFeiLun = false;

	}
	
	
	private void Update ()
    {
        if (isCanCount)
		{
			count++;
			
			// The cap at 30 stops count from growing, so the checks for 2, 3 and 4 each fire once
			// unless count is reset from outside.
			if (count > 30)
			{
				count = 30;
			}
			
			if (count == 2)
			{
				hideLoading();
			}
			
			if (count == 3)
			{		
				// The red marker and the notification setting are handled only when loadingCount
				// is 0; the later two calls run either way.
				if (PlayData.loadingCount == 0)
				{
					if (ShouYeUI.instance)
					{
						ShouYeUI.instance.MoreRed.gameObject.SetActiveRecursively(false);
					}
					
					if (PlayData.notification == 0)
					{
						Platform.setNotification();
					}
					else
					{
						Platform.cancleNotification();
					}
				}
				
				Platform.firstScreenShowView();
				
				PlayData.setLoadingCount();
			}
			
			if (count == 4)
			{
				// CarData.isFirstLoading is static, so joySend runs only while the flag is still
				// false, and setting it just below stops repeats.
				if (!CarData.isFirstLoading)
				{
					Platform.joySend();
				}
				
				if (!CarData.isFirstLoading)
				{
					CarData.isFirstLoading = true;
				}
			}
			
			
		}
		
		if (!canMove)
		{
			#region pc端代码
			// Mouse handling runs on every platform except Android; the touch block below runs on
			// any platform whenever touches exist.
			if (Application.platform != RuntimePlatform.Android)
			{
				if (Input.GetMouseButtonDown(0))
				{
					if (inXuanGuan)
					{
						if (Input.mousePosition.y >= Border * Screen.height
						&& Input.mousePosition.y <= UpBorder * Screen.height
						&& Input.mousePosition.x <= BorderX * Screen.width)
						{
							leave = false;
							
							startPos = Input.mousePosition;
							
							movePos = startPos;
							
							isTouch = true;
							
							// On an accepted press with no GarageCar instance and any of the
							// listed UIs present, a new upgrade panel is instantiated for each
							// press.
							if (!GarageCar.instance)
							{
								if (DesertUI.instance || PolarUI.instance || BattleUI.instance || GrassUI.instance)
								{
									GameObject UpGradePanel = Instantiate(UIshowCT.instance.UpGradeUI) as GameObject;
								}
							}
						}
					}
					else
					{
						leave = false;
							
						startPos = Input.mousePosition;
							
						movePos = startPos;
					}
				}
				else if (Input.GetMouseButton(0))
				{
					if (inXuanGuan)
					{
						if (isTouch)
						{
							movePos = Input.mousePosition;
						}
					}
					else
					{
						movePos = Input.mousePosition;
					}
				}
				else if (Input.GetMouseButtonUp(0))
				{
					if (inXuanGuan)
					{
						if (isTouch)
						{
							leave = true;
							
							movePos = Input.mousePosition;
							
							isTouch = false;
						}
					}
					else
					{
						leave = true;
						
						movePos = Input.mousePosition;
					}
				}
			#endregion
			}
			#region android端代码
			if (Input.touchCount > 0)
			{
				// Cleared on every frame that has a touch, so a finger going down stops the
				// coasting; only Ended or Canceled sets it again.
				leave = false;
				
				Touch firstTouch = Input.touches[0];
				
				if (firstTouch.phase == TouchPhase.Ended || firstTouch.phase == TouchPhase.Canceled)
				{
					if (inXuanGuan)
					{
						if (isTouch)
						{
							leave = true;
					
							movePos = firstTouch.position;
							
							isTouch = false;
						}
					}
					else
					{
						leave = true;
					
						movePos = firstTouch.position;
					}
				}
				else if (firstTouch.phase == TouchPhase.Began)
				{
					if (inXuanGuan)
					{
						if (firstTouch.position.y >= Border * Screen.height
						&& firstTouch.position.y <= UpBorder * Screen.height
						&& firstTouch.position.x <= BorderX * Screen.width)
						{
							startPos = firstTouch.position;
					
							movePos = startPos;
					
							isTouch = true;
					
							if (!GarageCar.instance)
							{
								if (DesertUI.instance || PolarUI.instance || BattleUI.instance || GrassUI.instance)
								{
									GameObject UpGradePanel = Instantiate(UIshowCT.instance.UpGradeUI) as GameObject;
								}
							}
						}
					}
					else
					{
						startPos = firstTouch.position;
					
						movePos = startPos;
					}
					
				}
				else if (firstTouch.phase == TouchPhase.Moved)
				{
					if (inXuanGuan)
					{
						if (isTouch)
						{
							movePos = firstTouch.position;
						}
					}
					else
					{
						movePos = firstTouch.position;
					}
					
				}
			#endregion
			}
			if (leave)
			{
				// Coasting: startPos.x creeps toward the release point, so the yaw added shrinks
				// each frame. Example: start 100, release 600, deltaTime 0.02 gives temp 110, and
				// on a 1000-pixel-wide screen 10*3600/1000 = 36 degrees this frame.
				float temp = Mathf.Lerp(startPos.x, movePos.x, RotationDamping_X * Time.deltaTime);
				
				// Moving the pointer up raises y, which gives a negative change and lowers the
				// pitch.
				ChangeRotationX = ((startPos.y - movePos.y) * maxAngleX) / Screen.height;
		        
				ChangeRotationY = ((temp - startPos.x) * maxAngelLeaveY) / Screen.width;
				
				startPos.x = temp;
				
				startPos.y = movePos.y;
			}
			else
			{
				// Live drag: rotation follows the pixel movement since the last frame; 100 pixels
				// right on a 1000-wide screen adds 100*90/1000 = 9 degrees of yaw.
				ChangeRotationX = ((startPos.y - movePos.y) * maxAngleX) / Screen.height;
		        
				ChangeRotationY = ((movePos.x - startPos.x) * maxAngleTouchY) / Screen.width;
				
				// Moving startPos to the pointer means each frame uses only new movement, so a
				// pointer held still adds nothing.
				startPos.x = movePos.x;
				
				startPos.y = movePos.y;
			}
			
			
            currentRotationAngle_X = transform.eulerAngles.x;
            
            currentRotationAngle_Y = transform.eulerAngles.y;
            
            wantedRotationAngle.x = currentRotationAngle_X + ChangeRotationX;
            
            wantedRotationAngle.y = currentRotationAngle_Y + ChangeRotationY;
            
            // Keeps pitch between minAngleX and maxAngleX (0 to 90 degrees); yaw is never limited.
            if (wantedRotationAngle.x > maxAngleX)
            {
                wantedRotationAngle.x = maxAngleX;
            }
            
            if (wantedRotationAngle.x < minAngleX)
            {
                wantedRotationAngle.x = minAngleX;
            }
            
            transform.eulerAngles = wantedRotationAngle;
		}
    }
}

/*
 * Drives a horizontal carousel of four theme panels from mouse or touch drags. While a finger or
 * button is held, the carousel follows the drag. On release it eases toward the nearest of four
 * stops at x = 0, −0.6, −1.2 and −1.8. Each frame it publishes which theme is centred to
 * ZhuTiUI.instance, and writes the per-theme scale factors that ZhuTiScale reads.
 */
using UnityEngine;

public class ZhuTiCT : MonoBehaviour 
{
	public const float ScaleRate	= 0.85f;
	
	/// <summary>
	/// Presses starting in the top 10.5% of the screen are ignored.
	/// </summary>
	private const float UpBorder	= 0.895f;
	
	private const float PosTime = 0.2f;
	
	public static ZhuTiCT instance;
	
	public float ScaleRate_1;
	public float ScaleRate_2;
	public float ScaleRate_3;
	public float ScaleRate_4;
	
	private Vector3 startPos;
	private Vector3 movePos;
	private bool isTouch = false;
	private bool isFanYe = false;
	private float tempTime;
	private Vector3 oldTimePos;
	private float currentPos_X;
	private Vector3 wantedPos = Vector3.zero;
	
	private float PosDamping_X = 10.0f;	//柔和度
	
	private bool leave = false;
	
	private float ChangePosX;
	
	/// <summary>
	/// Hard limits on x; a drag can pass the outer stops by 0.3 but no further.
	/// </summary>
	private float minPosX = -2.1f;
	private float maxPosX = 0.3f;
	/// <summary>
	/// Distance from a stop within which that theme counts as selected.
	/// </summary>
	private float maxMoveLeave = 0.05f;
	private float maxMoveTouch = 1f;
	
	private float startPosX;
	private float wantPosX;
	
	void Start ()
	{
		instance = this;
		tempTime = PosTime;
		oldTimePos = transform.position;
		// Every theme starts at the shrunken scale until Update computes its real one.
		ScaleRate_1 = ScaleRate;
		ScaleRate_2 = ScaleRate;
		ScaleRate_3 = ScaleRate;
		ScaleRate_4 = ScaleRate;
	}
	
	void Update () 
	{
		//pc test
		if(Application.platform != RuntimePlatform.Android)
		{
			// Mouse path for off-Android runs, mirroring the touch phases below.
			if (Input.GetMouseButtonDown(0))
            {
                if (Input.mousePosition.y <= UpBorder*Screen.height)
                {
                	leave = false;
                	startPos = Input.mousePosition;
					movePos = startPos;
                	isTouch = true;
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
					leave =true;
                	movePos = Input.mousePosition;
                	isTouch = false;
               	}
            }
		}
		//mobile
		if (Input.touchCount > 0)
        {
        	// Any active touch clears the release flag, so the snap only runs once no finger is
        	// down.
        	leave = false;
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                if (isTouch)
                {   
					leave = true;
					movePos = touch.position;
                	isTouch = false;
               	}
            }
            else if (touch.phase == TouchPhase.Began)
            {
        		if (touch.position.y <= UpBorder*Screen.height)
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

		// oldTimePos is re-sampled every PosTime seconds while the position stays unchanged.
		if(tempTime < 0)
		{
			tempTime = PosTime;
			oldTimePos = transform.position;
		}
		else if(oldTimePos == transform.position)
		{
			tempTime -= Time.deltaTime;
		}
		// The slide sound plays once per press, on the first frame the pointer has moved.
		if(startPos!=movePos && isFanYe)
		{
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.ZHUTI_SLIP_BGM);
			isFanYe = false;
		}
		// After release, x lerps toward the stop for its 0.6-wide band; for example x = −1.0 lies
		// in [−1.5, −0.9) and heads to −1.2.
		if(leave)
		{
			if(transform.position.x>=-0.3f)
			{
				wantPosX = 0f;
			}
			if(transform.position.x>=-0.9f && transform.position.x<-0.3f)
			{
				wantPosX = -0.6f;
			}
			if(transform.position.x>=-1.5f && transform.position.x<-0.9f)
			{
				wantPosX = -1.2f;
			}
			if(transform.position.x<-1.5f)
			{
				wantPosX = -1.8f;
			}
			ChangePosX = Mathf.Lerp(transform.position.x,wantPosX,PosDamping_X*Time.deltaTime) - transform.position.x;
		}
		else
		{
			// Per-frame pixel delta as a fraction of screen width; startPos then advances, so a
			// 96-pixel drag on a 960-wide screen moves x by 0.1.
			ChangePosX = (movePos.x - startPos.x)*maxMoveTouch/Screen.width;
			startPos.x = movePos.x;
			startPos.y = movePos.y;
		}
		
		currentPos_X = transform.position.x;
		wantedPos.x = currentPos_X+ChangePosX;
		
		if(wantedPos.x > maxPosX)
			wantedPos.x = maxPosX;
		if(wantedPos.x < minPosX)
		   wantedPos.x = minPosX;
		
		transform.position = wantedPos;
		
		// Only the scale of the band containing x is updated; the others keep their last values.
		if(transform.position.x>=-0.3f)
		{
			if(Mathf.Abs(transform.position.x) < maxMoveLeave)
			{
				ZhuTiUI.instance.isDesertIn = true;
				ZhuTiUI.instance.isBattleIn = false;
				ZhuTiUI.instance.isPolarIn = false;
				ZhuTiUI.instance.isGrassIn = false;
				ZhuTiUI.instance.ZhuTiNumber = 0;
			}
			else
			{
				ZhuTiUI.instance.isDesertIn = false;
				ZhuTiUI.instance.isBattleIn = false;
				ZhuTiUI.instance.isPolarIn = false;
				ZhuTiUI.instance.isGrassIn = false;
			}
			if(transform.position.x>=0)
			{
				// Scale is 1 at the stop and falls by 0.15 per 0.3 units; x = −0.3 gives 0.85.
				ScaleRate_1 = 1f - transform.position.x*(1f-ScaleRate)/0.3f;
			}
			else
			{
				ScaleRate_1 = transform.position.x*(1f-ScaleRate)/0.3f+1f;
			}
		}
		if(transform.position.x>=-0.9f && transform.position.x<-0.3f)
		{
			if(Mathf.Abs(transform.position.x+0.6f) < maxMoveLeave)
			{
				ZhuTiUI.instance.isDesertIn = false;
				ZhuTiUI.instance.isBattleIn = false;
				ZhuTiUI.instance.isPolarIn = true;
				ZhuTiUI.instance.isGrassIn = false;
				ZhuTiUI.instance.ZhuTiNumber = 1;
			}
			else
			{
				ZhuTiUI.instance.isDesertIn = false;
				ZhuTiUI.instance.isBattleIn = false;
				ZhuTiUI.instance.isPolarIn = false;
				ZhuTiUI.instance.isGrassIn = false;
			}
			if(transform.position.x>=-0.6f)
			{
				// At x = −0.6 this gives 0.7 + 0.3 = 1; at x = −0.9 the other branch gives −0.45 +
				// 1.3 = 0.85.
				ScaleRate_2 = 0.7f - transform.position.x*(1f-ScaleRate)/0.3f;
			}
			else
			{
				ScaleRate_2 = transform.position.x*(1f-ScaleRate)/0.3f+3f-2f*ScaleRate;
			}
		}
		if(transform.position.x>=-1.5f && transform.position.x<-0.9f)
		{
			if(Mathf.Abs(transform.position.x+1.2f) < maxMoveLeave)
			{
				ZhuTiUI.instance.isDesertIn = false;
				ZhuTiUI.instance.isBattleIn = true;
				ZhuTiUI.instance.isPolarIn = false;
				ZhuTiUI.instance.isGrassIn = false;
				ZhuTiUI.instance.ZhuTiNumber = 2;
			}
			else
			{
				ZhuTiUI.instance.isDesertIn = false;
				ZhuTiUI.instance.isBattleIn = false;
				ZhuTiUI.instance.isPolarIn = false;
				ZhuTiUI.instance.isGrassIn = false;
			}
			if(transform.position.x>=-1.2f)
			{
				// Same slope centred on −1.2, reaching 0.85 at −0.9 and −1.5.
				ScaleRate_3 = 0.4f - transform.position.x*(1f-ScaleRate)/0.3f;
			}
			else
			{
				ScaleRate_3 = transform.position.x*(1f-ScaleRate)/0.3f+5f-4f*ScaleRate;
			}
		}
		if(transform.position.x<-1.5f)
		{
			if(Mathf.Abs(transform.position.x+1.8f) < maxMoveLeave)
			{
				ZhuTiUI.instance.isDesertIn = false;
				ZhuTiUI.instance.isBattleIn = false;
				ZhuTiUI.instance.isPolarIn = false;
				ZhuTiUI.instance.isGrassIn = true;
				ZhuTiUI.instance.ZhuTiNumber = 3;
			}
			else
			{
				ZhuTiUI.instance.isDesertIn = false;
				ZhuTiUI.instance.isBattleIn = false;
				ZhuTiUI.instance.isPolarIn = false;
				ZhuTiUI.instance.isGrassIn = false;
			}
			if(transform.position.x>=-1.8f)
			{
				// Same slope centred on −1.8.
				ScaleRate_4 = 0.1f - transform.position.x*(1f-ScaleRate)/0.3f;
			}
			else
			{
				ScaleRate_4 = transform.position.x*(1f-ScaleRate)/0.3f+7f-6f*ScaleRate;
			}
		}
	}
}

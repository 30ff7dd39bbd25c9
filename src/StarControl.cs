/*
 * Collectible that spins in place. When the player's car enters its trigger, it adds one to
 * CarData.StarCount, plays a sound and runs a vanish animation that grows, raises and fades it
 * each frame until vanish hides the renderer after VanishTime. Start records the original
 * transform and color so Update can restore them whenever CarData.CarReset is set.
 */
using UnityEngine;

public class StarControl : MonoBehaviour
{
	/**  水晶旋转速度 固定参数 */
	private float RotateSpeed = 500.0f;
	
	/**  水晶消失时间 固定参数 */
	private float VanishTime = 0.5f;
	
	/**  水晶每帧缩放变化量 计算结果 */
	private float deltaScaleChange = 0;
	
	/**  水晶放大变化范围 固定参数 */
	private float changeRangeScale = 20;
	
	/**  水晶每帧高度变化量 计算结果 */
	private float deltaHighChange = 0;
	
	/**  水晶升高变化范围 固定参数 */
	private float changeRangeHigh = 3;
	
	/**  水晶颜色透明度变化量 计算结果 */
	private float deltaColorChange = 0;
	
	/**  水晶透明度变化范围 固定参数 */
	private float changeRangeColor = 1;
	
	/**  变形碰撞 */
	private MeshCollider StarCollider;
	
	/**  渲染控制 */
	private MeshRenderer StarRenderer;
	
	/**  变形实例 */
	private Vector3 oldScale;
	
	/**  变形临时 */
	private Vector3 tempScale;
	
	/**  位置实例 */
	private Vector3 oldPos;
	
	/**  角度实例 */
	private Vector3 oldAngle;
	
	/**  颜色实例 */
	private Color oldColor;
	
	/**  颜色临时 */
	private Color tempColor;
	
	/**  flags 是否开始变化消失 */
	private bool isChange = false;
	
	// Use this for initialization
	void Start ()
	{
		//获取制定的渲染组件
		StarRenderer = gameObject.GetComponent<MeshRenderer>();
		
		//给四叶草添加碰撞组件
		StarCollider = gameObject.AddComponent<MeshCollider>();
		
		// As a trigger, the collider lets the car pass through while still raising OnTriggerEnter.
		StarCollider.isTrigger = true;
		
		oldScale = transform.localScale;
		
		oldPos = transform.position;
		
		oldAngle = transform.eulerAngles;
		
		oldColor = renderer.material.color;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//每局开始让四叶草重置复原
		if (CarData.CarReset)
		{
			// This restore runs on every frame that CarData.CarReset is true, and it re-enables
			// the collider so the item can be collected again.
			transform.localScale = oldScale;
			
			transform.position = oldPos;
			
			transform.eulerAngles = oldAngle;
			
			renderer.material.color = oldColor;
			
			StarCollider.enabled = true;
			
			if (StarRenderer != null)
			{
				StarRenderer.enabled = true;
			}
		}
		
		//更新四叶草旋转
		if (StarRenderer.enabled)
		{
			// It spins only while visible, so after vanish the hidden item stops rotating.
			transform.Rotate(0, 0, RotateSpeed * Time.deltaTime);
		}
		
		//更新四叶草碰撞效果
		if (isChange)
		{
			//更新四叶草缩放
			tempScale = transform.localScale;
			
			tempScale = new Vector3(tempScale.x + deltaScaleChange,
									tempScale.y + deltaScaleChange,
									tempScale.z + deltaScaleChange);
			
			transform.localScale = tempScale;
			
			//更新四叶草升高
			transform.position = new Vector3(transform.position.x,
										 transform.position.y + deltaHighChange,
										 transform.position.z);
			
			//更新四叶草透明度
			tempColor = renderer.material.color;
		
			tempColor.a -= deltaColorChange;
		
			renderer.material.color = tempColor;
		}
	}
	
	void OnTriggerEnter (Collider collider)
	{
		//检测范围
		if ((collider.transform.parent != null && collider.transform.parent.name.ToLower().Equals(CarData.CarName))
		 || collider.transform.name.ToLower().Equals(CarData.CarName)
		 || collider.transform.name.ToLower().Equals(CarData.CarName2))
		{
			// It counts only while the collider is enabled and disables it right after, so one
			// item is never counted twice.
			if (StarCollider.enabled)
			{
				++CarData.StarCount;
			}
			
			//消失动画碰撞失效
			StarCollider.enabled = false;
			
			//更新消失动画状态
			change();
			
			//播放音频
			Audio.instance.playSound(Audio.STATE_AUDIO_NAME.EAT_STAR_BGM);
			
			//消失动画更新完毕渲染失效
			Invoke("vanish", VanishTime);
		}
	}
	
	void change ()
	{
		isChange = true;
		
		// The per-frame steps come from the frame time at pickup. With deltaTime 0.02, the
		// 0.5-second vanish spans 25 frames, which gives +0.8 scale, +0.12 height and -0.04 alpha
		// per frame. Later frames of other lengths add the same fixed steps, so the totals vary
		// with frame rate.
		deltaScaleChange = changeRangeScale / (VanishTime / Time.deltaTime);
		
		deltaHighChange = changeRangeHigh / (VanishTime / Time.deltaTime);
		
		deltaColorChange = changeRangeColor / (VanishTime / Time.deltaTime);
	}
	
	void vanish ()
	{
		StarRenderer.enabled = false;
		
		isChange = false;
	}
}

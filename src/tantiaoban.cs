/*
 * Handles a jump pad. Any collision sets the CarData flag that matches this pad's lowercased name.
 * Contact with the car stores CarData.TanBanDir and plays the animation named after the object.
 * After 0.1 s it raises isTanTiaoBan, and 0.1 s later that flag and all three pad flags are
 * cleared. Only entering the contact sets isFirstTanBan.
 */
using UnityEngine;

public class tantiaoban : MonoBehaviour {
	
	
	
	private Transform nowTantiaoban_t;
	
	private string SUPERTANBAN = "tantiaoban_super";  //超级弹跳版
	
	private string MINITANBAN = "tantiaoban_mini";   //迷你弹跳版
	
	private string ZHAN4TANBAN = "tantiaoban_4";  //兰博基尼弹跳版
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// These flags depend on which pad this is, not on what hit it.
		if(name.ToLower().Equals(SUPERTANBAN)){  //如果碰撞到的是超级弹跳版
			CarData.isSuperTanBan=true; 
		}
		if(name.ToLower().Equals(MINITANBAN)){  //如果碰撞到的是迷你弹跳版
			CarData.isMiniTanBan=true; 
		}
		if(name.ToLower().Equals(ZHAN4TANBAN)){  //如果碰撞到的是兰博基尼
			CarData.isZhan4TanBan=true; 
		}
		
		
		if (collision.contacts.Length >= 1) {
			
			if ((collision.rigidbody != null && collision.rigidbody.name.ToLower().Equals (CarData.CarName)) || (collision.transform.parent != null && collision.transform.parent.name.ToLower().Equals (CarData.CarName))) {  //碰到了Car的车
				
				
				
			
				Invoke("startTanBan",0.1f);
				
				
				
				
				// The contact normal becomes the jump direction.
				CarData.TanBanDir = collision.contacts [0].normal;  //弹跳的方向
				if (name.ToLower().Equals (ZHAN4TANBAN)) {  //兰博基尼弹跳版
					// The tantiaoban_4 pad ignores the normal and uses a fixed (-0.3,1,0).
					CarData.TanBanDir = new Vector3(-0.3f,1f,0f);
				}
				// A direction pointing down or flat has x and y negated and z kept, so (0.5,-1,0)
				// becomes (-0.5,1,0).
				if (CarData.TanBanDir.y <= 0) {  //如果是负值
					CarData.TanBanDir.x*=-1;
					CarData.TanBanDir.y*=-1;
				}
				animation.Play (name);  //弹跳版的动画
				
				CarData.isFirstTanBan=true;  //第一次弹跳
			
				
			}
		}
	
	}
	
	void OnCollisionStay(Collision collision)
	{
		
		if(name.ToLower().Equals(SUPERTANBAN)){  //如果碰撞到的是超级弹跳版
			CarData.isSuperTanBan=true; 
		}
		
		if(name.ToLower().Equals(MINITANBAN)){  //如果碰撞到的是迷你弹跳版
			CarData.isMiniTanBan=true; 
		}
		
		if(name.ToLower().Equals(ZHAN4TANBAN)){  //如果碰撞到的是兰博基尼
			CarData.isZhan4TanBan=true; 
		}
		
		
		if (collision.contacts.Length >= 1) {
			
			if ((collision.rigidbody != null && collision.rigidbody.name.ToLower().Equals (CarData.CarName)) || (collision.transform.parent != null && collision.transform.parent.name.ToLower().Equals (CarData.CarName))) {  //碰到了Car的车
				
				
				// This runs on every physics step while contact lasts and schedules another
				// startTanBan each time, so isTanTiaoBan keeps being raised again.
				Invoke("startTanBan",0.1f);
				
				
				
				
				CarData.TanBanDir = collision.contacts [0].normal;  //弹跳的方向
				
				
				if (name.ToLower().Equals (ZHAN4TANBAN)) {  //兰博基尼弹跳版
					CarData.TanBanDir = new Vector3(-0.3f,1f,0f);
				}
				
				
				
				if (CarData.TanBanDir.y <= 0) {  //如果是负值
					CarData.TanBanDir.x*=-1;
					CarData.TanBanDir.y*=-1;
				}
				
				print(CarData.TanBanDir);
				
				//碰到以后开始弹跳
				animation.Play (name);  //弹跳版的动画
				
			}
		}
		
		
	}
	
	void OnCollisionExit(Collision collision){}
	
	
	void startTanBan(){
		CarData.isTanTiaoBan = true;
		
		Invoke("endTanBan",0.1f);
	}
	
	
	void endTanBan(){
		CarData.isSuperTanBan=false;  
		CarData.isMiniTanBan=false;  
		CarData.isZhan4TanBan=false; 
		CarData.isTanTiaoBan=false;  //弹跳结束
		
	}
	
	
}

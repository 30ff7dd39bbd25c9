/*
 * Runs a board that the car knocks away. A car rigidbody hitting it schedules mubanDestroy after
 * 0.5 s and StopAddForce after 1 s, so the board is pushed for about half a second and is then
 * hidden and frozen. CarData.CarReset restores the saved pose, the colliders, the renderer and the
 * kinematic state.
 */
using UnityEngine;

public class mubanDisplay : MonoBehaviour {
	//木板的初始位置
	private Vector3 startPosition;
	//木板的初始角度位置
	private Vector3 startEulerAugles;
	
	
	private bool isAddForce;
	
	
	//控制木板碰撞器运动路程的box碰撞器
	private BoxCollider myBoxCollider;
	
	//木板的网格碰撞器
	private MeshCollider myMeshCollider;
	
	
	private MeshRenderer myMeshRenderer;
	
	
	
	
	void Start () {
		startPosition = transform.position;
		startEulerAugles = transform.eulerAngles;
		
		myBoxCollider=gameObject.GetComponent<BoxCollider>();
		myMeshCollider = gameObject.GetComponent<MeshCollider> ();
		myMeshRenderer=gameObject.GetComponent<MeshRenderer>();
		// Only the MeshCollider is created here when it is missing; the BoxCollider, MeshRenderer
		// and rigidbody must already be on the object.
		if (myMeshCollider == null) {
			myMeshCollider=gameObject.AddComponent<MeshCollider>();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(CarData.CarReset){  //汽车初始化了
			isAddForce = false;  //木板初始化
			gameObject.rigidbody.isKinematic=true;   //木板一开始是不受力的
			transform.position=startPosition; 
			transform.eulerAngles=startEulerAugles;
			
			myBoxCollider.enabled=true;
			myMeshCollider.enabled=true;
			
			
			myMeshRenderer.enabled=true;		
		}
		// The push is skipped on any frame where a reset is active. The colliders are turned off
		// first so the moving board touches nothing.
		if(isAddForce&&!CarData.CarReset){  //汽车撞到了搬运钩而且汽车没有初始化 就给木板施加力
			
			myBoxCollider.enabled=false;
			myMeshCollider.enabled=false;
			// The force is mass times |gravity.y| times 5 along -transform.right. For example,
			// mass 2 with gravity -9.81 gives about 98.1 N.
			gameObject.rigidbody.AddForce((transform.right).normalized*rigidbody.mass*Mathf.Abs (Physics.gravity.y)*-5f,ForceMode.Force);  //给施加的力向量必须是归一化之后的力
			
		}
	}
	
	void OnCollisionEnter(Collision collision){
		
		if (collision.rigidbody!=null) {  //只能碰到刚体的物体
			if(collision.rigidbody.name.ToLower().Equals (CarData.CarName) || collision.rigidbody.name.ToLower().Equals (CarData.CarName2)){
				Invoke("mubanDestroy",0.5f);
				Invoke("StopAddForce",1f);
			}
		}
		
	}
	
	void mubanDestroy(){ 
		gameObject.rigidbody.isKinematic=false;   //木板设置为受力物理模式
		isAddForce=true;  //木板开始加力
	}
	
	void StopAddForce(){
		myMeshRenderer.enabled=false;   //木板刚体最后关闭
		gameObject.rigidbody.isKinematic=true;  
		isAddForce=false;  //模板停止加力
	}
	
	
}

/*
 * Adds a trigger MeshCollider at start. When the car enters it, the mesh and trigger are hidden,
 * CarData.isBaoZha and isFeiLun are set, and FollowCamera stops following. On every frame where
 * CarData.CarReset is true, all of this is undone except isFeiLun, which stays set.
 */
using UnityEngine;

public class ZhaDan : MonoBehaviour {
	
	//爆炸的特效碰撞器
	private MeshCollider ZhaDanCollider;
	
	private MeshRenderer ZhaDanMesh;
	
	void Start () {
		ZhaDanMesh=gameObject.GetComponent<MeshRenderer>();
		
		
		ZhaDanCollider = gameObject.AddComponent<MeshCollider> ();
		ZhaDanCollider.isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () {
		

		
		if (CarData.CarReset) {  // 车辆初始化
			
			//跟踪摄像机
			FollowCamera.instance.stopFollow=false;	
			
			//设置爆炸为没有碰撞到
			CarData.isBaoZha = false;
			
			//爆炸碰撞器打开
			ZhaDanCollider.enabled = true;
			
			if(ZhaDanMesh!=null){
				ZhaDanMesh.enabled=true;
			}

		}
		
	}
	
	void OnTriggerEnter( Collider collider) {
		// The parent's name is compared only with CarName, while the collider's own name is
		// compared with both CarName and CarName2.
		if ((collider.transform.parent != null && collider.transform.parent.name.ToLower().Equals (CarData.CarName)) || collider.transform.name.ToLower().Equals (CarData.CarName) || collider.transform.name.ToLower().Equals (CarData.CarName2)) {  //碰到了Car的车
			
			//碰撞器设置为关闭
			ZhaDanCollider.enabled = false;
			
			//爆炸看不见
			ZhaDanMesh.enabled=false;
			
			//爆炸碰撞到了
			CarData.isBaoZha = true;
			//轮子可以运动 ,不是车轮锁定
			CarData.isFeiLun=true;	
			
			//摄像机不动
			FollowCamera.instance.stopFollow=true;
			
		}
	}
	
	
	
}

using UnityEngine;

public class pengzhuangqi : MonoBehaviour {
	
	
	public Transform Car;
	
	public static pengzhuangqi instance;
	
	void Awake () {
		instance = this;
		
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Any entering collider stops the crane and clears the car's velocity; the code never checks
	/// what entered.
	/// </summary>
	void OnTriggerEnter(Collider collider) { 
		print ("pengzhuangqidiaole");
		CarData.isQiZhongJi = false;  //取消起重机的运动
		CarData.isQiZhongJiMove = false;  //取消起重机的运动
		Car.rigidbody.velocity = Vector3.zero;  //车辆的运动刚度取掉
	}
}

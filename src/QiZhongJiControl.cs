/*
 * Trigger zone that, while the car is inside, sets CarData.isQiZhongJi and keeps
 * CarData.QiZhongDir as the unit XY direction from Car to this object. On entry it also plays the
 * animation named after this object. A CarData.CarReset frame restores the start position and
 * stops the animation.
 */
using UnityEngine;

public class QiZhongJiControl : MonoBehaviour {

	public Transform Car;
	
	private float tempLength;
	private Vector3 oldPosition;
	
	public static QiZhongJiControl instance;
	
	void Awake(){
		instance = this;
	}
	
	void Start () {
		oldPosition = transform.position;
	}
	
	void Update () {
		if(CarData.CarReset){
			transform.position = oldPosition;
			animation.Stop();
		}
	}
	
	void OnTriggerEnter(Collider collider){
		if(collider != null){
			if(collider.name.ToLower().Equals(CarData.CarName) || collider.name.ToLower().Equals(CarData.CarName2)){
				CarData.isQiZhongJi = true;
				
				// Length uses only X and Y, so the quotients form a unit XY vector; e.g. car 3
				// left and 4 below gives length 5 and direction (0.6, 0.8).
				tempLength = Mathf.Sqrt(Mathf.Pow(Car.position.x - transform.position.x, 2) + Mathf.Pow(Car.position.y - transform.position.y, 2));
				CarData.QiZhongDir.x = (transform.position.x - Car.position.x) / tempLength;
				CarData.QiZhongDir.y = (transform.position.y - Car.position.y) / tempLength;
				CarData.QiZhongDir.z = 0;
				animation.Play(name);
			}
		}
	}
	
	void OnTriggerStay(Collider collider){
		if(collider.name.ToLower().Equals(CarData.CarName) || collider.name.ToLower().Equals(CarData.CarName2)){
			tempLength = Mathf.Sqrt(Mathf.Pow(Car.position.x - transform.position.x, 2) + Mathf.Pow(Car.position.y - transform.position.y, 2));
			CarData.QiZhongDir.x = (transform.position.x - Car.position.x) / tempLength;
			CarData.QiZhongDir.y = (transform.position.y - Car.position.y) / tempLength;
			CarData.QiZhongDir.z = 0;
		}
	}
	
	void OnTriggerExit(Collider collider){
		if(collider.name.ToLower().Equals(CarData.CarName) || collider.name.ToLower().Equals(CarData.CarName2)){
			CarData.isQiZhongJi = false;
		}
	}
}

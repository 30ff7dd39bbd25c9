using UnityEngine;

public class QiZhongJiMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision) {
		// Contact only counts while the car is inside a crane zone.
		if(CarData.isQiZhongJi){
			CarData.isQiZhongJiMove = true;
		}
	}
	
	void OnCollisionStay(Collision collision) {
		if(CarData.isQiZhongJi){
			CarData.isQiZhongJiMove = true;
		}
	}
	
	void OnCollisionExit(Collision collision) {
		// Any contact ending clears the flag, even if other contacts remain.
		CarData.isQiZhongJiMove = false;
	}
}

/*
 * Saves the object's starting position and rotation. On every frame where CarData.CarReset is
 * true, it restores them and makes the rigidbody kinematic. A rigidbody named CarData.CarName or
 * CarName2 (lowercased) hitting it switches it back to physics.
 */
using UnityEngine;

public class YouTong : MonoBehaviour {

	private Vector3 oldPosition;

	private Vector3 oldEulerAugles;


	void Start () {

		oldPosition = transform.position;
		oldEulerAugles = transform.eulerAngles;

	}
	
	// Update is called once per frame
	void Update () {
		if (CarData.CarReset) { //初始化
			transform.position = oldPosition;
			transform.eulerAngles = oldEulerAugles;
			rigidbody.isKinematic = true;
		}
	
	}
	void OnCollisionEnter(Collision collision)
	{
		if (collision.rigidbody != null && (collision.rigidbody.name.ToLower().Equals (CarData.CarName) || collision.rigidbody.name.ToLower().Equals (CarData.CarName2))) {  //碰到了Car的车

						rigidbody.isKinematic = false;  //砖块设置为物理模式
				}
	}
}

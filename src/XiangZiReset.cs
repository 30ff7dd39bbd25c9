/*
 * Records the object's starting position and rotation, and on every frame in which
 * CarData.CarReset is set, puts it back there and zeroes its rigidbody's velocities.
 */
using UnityEngine;

public class XiangZiReset : MonoBehaviour {

    private Vector3 oldPosition;
    private Vector3 oldEulerAugles;

	// Use this for initialization
	void Start () {
        oldPosition = transform.position;
        oldEulerAugles = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
        if (CarData.CarReset) {
            transform.position = oldPosition;
            transform.eulerAngles = oldEulerAugles;
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
        }
	}
}

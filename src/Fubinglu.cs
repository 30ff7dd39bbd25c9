/*
 * Makes each piece fall under physics 0.3 seconds after the car hits it by adding a Rigidbody.
 * While CarData.CarReset is true, it removes that Rigidbody and puts the piece back at its start
 * position and rotation.
 */
using UnityEngine;

public class Fubinglu : MonoBehaviour
{
	private Vector3 oldPosition;
	private Vector3 oldEulerAugles;
	// Use this for initialization
	void Start()
	{
		oldPosition = transform.position;
		oldEulerAugles = transform.eulerAngles;
	}

	// Update is called once per frame
	void Update()
	{
		if (CarData.CarReset)
		{
			if (transform.rigidbody != null)
				Destroy(rigidbody);
			transform.position = oldPosition;
			transform.eulerAngles = oldEulerAugles;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		//拥有碰撞体相互碰撞时才触发此方法
		if (collision.rigidbody != null)
		{
            if (collision.rigidbody.name.ToLower().Equals(CarData.CarName)||collision.rigidbody.name.ToLower().Equals(CarData.CarName2))
			{
				Invoke("diaoluo", 0.3f);
			}
		}
	}

	private void diaoluo()
	{
		if (gameObject.rigidbody == null)
			gameObject.AddComponent<Rigidbody>();
	}
}

/*
 * Sinks the car when it rests on this box collider: contact lowers the collider's center a little
 * each frame and, after 3 seconds of contact, sets the CarData crash flags and stops the camera
 * from following. Leaving contact or a car reset restores the collider.
 */
using UnityEngine;

public class LiuShaControl : MonoBehaviour
{
	private const float tempTime = 3;
	private Vector3 currentPos;
	private Vector3 tempPos;
	private BoxCollider LiuShaCollider;
	private bool GoDown = false;
	//********
	private float changeDistance = -2/100000f;
	private float CountTime = tempTime;
	// Use this for initialization
	void Start()
	{
		LiuShaCollider = gameObject.GetComponent<BoxCollider>();
		currentPos = LiuShaCollider.center;
		tempPos = currentPos;
	}

	// Update is called once per frame
	void Update()
	{
		if (GoDown)
		{
			tempPos.z += changeDistance;
			LiuShaCollider.center = tempPos;
			CountTime -= Time.deltaTime;
		}
		// CountTime is not restored on exit, so time from separate contacts adds up until the
		// countdown fires or a reset happens.
		if (CountTime < 0)
		{
			CountTime = tempTime;
			CarData.isBaoZha = true;
			CarData.isFeiLun = true;
			CarData.notMove = true;
			CarData.isLiuSha = false;
			FollowCamera.instance.stopFollow = true;
		}
		if (CarData.CarReset)
		{
			FollowCamera.instance.stopFollow = false;
			CountTime = tempTime;
			LiuShaCollider.center = currentPos;
			tempPos = currentPos;
			GoDown = false;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// Matches the car, a child of the object named CarName, or an object named CarName2.
		if ((collision.transform.parent != null && collision.transform.parent.name.ToLower().Equals(CarData.CarName))||collision.transform.name.ToLower().Equals(CarData.CarName)
		    ||collision.transform.name.ToLower().Equals(CarData.CarName2))
		{
			if (!CarData.isFeiLun)
			{
				CarData.isLiuSha = true;
				GoDown = true;
			}
		}
	}

	void OnCollisionStay(Collision collision)
	{
		if ((collision.transform.parent != null && collision.transform.parent.name.ToLower().Equals(CarData.CarName))||collision.transform.name.ToLower().Equals(CarData.CarName)
		    ||collision.transform.name.ToLower().Equals(CarData.CarName2))
		{
			if (CountTime > 0 && !CarData.isFeiLun)
			{
				CarData.isLiuSha = true;
				GoDown = true;
			}
		}
	}

	void OnCollisionExit(Collision collision)
	{
		if ((collision.transform.parent != null && collision.transform.parent.name.ToLower().Equals(CarData.CarName))||collision.transform.name.ToLower().Equals(CarData.CarName)
		    ||collision.transform.name.ToLower().Equals(CarData.CarName2))
		{
			LiuShaCollider.center = currentPos;
			CarData.isLiuSha = false;
			GoDown = false;
		}
	}
}

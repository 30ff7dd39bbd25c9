/*
 *顶板脚本
 */
using UnityEngine;

public class DingBan : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Car contact flags a roof hit and a flip, then sets the explosion flag 0.5 s later.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		//拥有碰撞体相互碰撞时才触发此方法
		if (collision.rigidbody != null && (collision.rigidbody.name.ToLower().Equals(CarData.CarName)||collision.rigidbody.name.ToLower().Equals(CarData.CarName2)))
		{
			CarData.isDingBan = true;
			CarData.isFeiLun = true;
			Invoke("BaoZha", 0.5f);
		}
	}

	void OnCollisionExit(Collision collision)
	{

	}

	void BaoZha()
	{
		 CarData.isBaoZha = true;
	}
}

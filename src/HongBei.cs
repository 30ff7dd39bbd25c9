using UnityEngine;

/// <summary>
/// This component has no behaviour; attaching it changes nothing.
/// </summary>
public class HongBei : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
	}
}

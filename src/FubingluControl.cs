using UnityEngine;

public class FubingluControl : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		// Every rendered child, and this object too if it renders, becomes a falling piece.
		foreach (Transform go in GetComponentsInChildren<Transform>())
		{
			if (go.renderer != null)
			{
				go.gameObject.AddComponent<Fubinglu>();
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}

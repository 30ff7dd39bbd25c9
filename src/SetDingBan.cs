using UnityEngine;

public class SetDingBan : MonoBehaviour
{
	const string DINGBAN = "dingban";
	
	// Use this for initialization
	void Start ()
	{
		// The result includes this object itself, so the root gets a DingBan too. Inactive
		// children are not included.
		Transform[] childs = GetComponentsInChildren<Transform>();
		
		foreach (Transform child in childs)
		{
			child.gameObject.AddComponent<DingBan>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

using UnityEngine;

public class NitroControl : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Includes this object itself, so every rendered object in the hierarchy becomes its own
		// pickup.
		foreach(Transform child in GetComponentsInChildren<Transform>()){
			if(child.renderer != null){
				child.gameObject.AddComponent<NitroSpeed>();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}

using UnityEngine;

public class SenceShowCloud : MonoBehaviour {

	public float RotateSpeed = 1;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Degrees per second around Y, independent of frame rate.
		transform.Rotate(0, RotateSpeed * Time.deltaTime, 0);
	}
}

using UnityEngine;

public class YinDaoCT : MonoBehaviour {

	public bool Once;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void OnTriggerEnter(Collider collider){
		// Fires only for the player's car, on level seven of the first map while it is
		// uncompleted; Once keeps the popup from stacking on repeated entries.
		if (collider.rigidbody != null && collider.rigidbody.name.ToLower().Equals(CarData.CarName)
			&& PlayData.LevelAchieve[0,6] < 1 && PlayData.GuanQiaNumber == 7 && !Once){
			GameObject Obj=Instantiate(UIshowCT.instance.TCUI) as GameObject;
			Once = true;
		}
	}
}

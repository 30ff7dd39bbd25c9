/*
 * Turns its object into a one-shot nitro pickup. Start adds a trigger capsule; when the car
 * touches it, the pickup hides, sets the shared CarData nitro flags and count, and schedules
 * EndNitro after CarData.NitroTime. A CarData.CarReset frame re-arms it and clears the shared
 * nitro state.
 */
using UnityEngine;

public class NitroSpeed : MonoBehaviour {
	
	CapsuleCollider NitroCollider;
	MeshRenderer NitroMesh;
	bool isBegin = true;

	// Use this for initialization
	void Start () {
		NitroMesh = gameObject.GetComponent<MeshRenderer>();
		NitroCollider = gameObject.AddComponent<CapsuleCollider>();
		setCapsuleCollider();
	}
	
	// Update is called once per frame
	void Update () {
		if(CarData.CarReset){
			isBegin = true;
			CarData.NitroCount = 0;
			CarData.isNitro = false;
			NitroCollider.enabled = true;
			if(NitroMesh != null){
				NitroMesh.enabled = true;
			}
		}
	}
	
	void OnTriggerEnter(Collider collider){
		if((collider.transform.parent != null && collider.transform.parent.name.ToLower().Equals(CarData.CarName))
		|| collider.transform.name.ToLower().Equals(CarData.CarName)
		|| collider.transform.name.ToLower().Equals(CarData.CarName2)){
			// isBegin blocks repeat pickups until the next reset re-arms it.
			if(isBegin){
				NitroCollider.enabled = false;
				NitroMesh.enabled = false;
				CarData.isNitro = true;
				CarData.NitroCount++;
				CarData.GetNewNitro = true;
				Invoke("EndNitro",CarData.NitroTime);
				isBegin = false;
				Audio.instance.playSound(Audio.STATE_AUDIO_NAME.NITRO_NOR);
			}
		}
	}
	
	void EndNitro(){
		// Guarded so that a reset landing before this timer fires cannot drive the count below
		// zero.
		if(CarData.NitroCount > 0){
			CarData.NitroCount--;
		}
	}
	
	void setCapsuleCollider(){
		NitroCollider.radius = 0.2f;
		NitroCollider.height = 1;
		// Direction 2 aligns the capsule with the local Z axis.
		NitroCollider.direction = 2;
		NitroCollider.isTrigger = true;
	}
}

/*
 * Keeps the camera beside the car, whose transform it finds by name under Control's level root
 * each time Control raises isChange. LateUpdate runs after movement, eases yaw toward the car's
 * and moves the z position ahead by an amount that grows with speed, then looks at the car.
 * LiuShaControl can freeze it through stopFollow.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
	public Transform target;
	private float MaxDistance = 5;
	private float MinDistance = 3.5f;
	
	private float HeightDamping = 2.5f;
	private float DistaceDamping = 1;
	private float RotationDamping = 0.5f;
	
	private float wantedDistance = 0.9f;
	private float wantedDistanceTemp = 0;
	private float wantedHeightY = 0.7f;
	
	private float currentDistance;
	
	//the rotation of the you want
	private float wantedRotationAngle;
	
	//the height of the you want
	private float wantedHeight = 0;
	//the rotation of the you have
	private float currentRotationAngle;
	
	//the height of the you have
	private float currentHeight = 0;

	private float mRatio = 0;
	private Quaternion currentRotation;
	
	private Vector3 wantedPosition = new  Vector3(0,0,0);
	
	[HideInInspector]
	public CarController mCarController = null;
	
	void Awake(){
		instance = this;
	}

	/// <summary>
	/// wantedDistanceTemp keeps the base 0.9, because wantedDistance is overwritten every frame.
	/// </summary>
	void Start()
	{
		//for change the camera
		wantedDistanceTemp = wantedDistance;
	}

	void Update()
	{
		
	}

	//shake Start
	private Vector3 originPosition;
	private Quaternion originRotation;
	private float shake_decay;
	private float shake_intensity;
	public static FollowCamera instance;
	public bool stopFollow;
	void LateUpdate()
	{
		if(stopFollow){
			return;
		}
		if (Control.instance.isChange)
		{
			// If several children carry the car's name, the last one visited becomes the target.
			foreach (Transform go in Control.instance.gamesence1_1.transform.GetComponentsInChildren<Transform>())
			{
				//暂时不考虑人物等比角色出现
				if (go.name.ToLower().Equals(CarData.CarName))
				{
					target = go;
				}
			}
			mCarController = target.GetComponent<CarController>();
			Control.instance.isChange = false;
		}

		if (mCarController != null && target != null)
		{
			//shake 
			if (shake_intensity > 0)
			{
				transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
				transform.rotation = new Quaternion (originRotation.x + Random.Range (-shake_intensity, shake_intensity) * .2f, 
				                                     originRotation.y + Random.Range (-shake_intensity, shake_intensity) * .2f, 
				                                     originRotation.z + Random.Range (-shake_intensity, shake_intensity) * .2f, 
				                                     originRotation.w + Random.Range (-shake_intensity, shake_intensity) * .2f);
				shake_intensity -= shake_decay;
			}

			// Speed as a fraction of the controller's top speed; 15 out of 30 gives 0.5.
			mRatio = CarData.CarSpeed / mCarController.mMaxVelocity;
			
			currentRotationAngle = transform.eulerAngles.y;
			wantedRotationAngle = target.eulerAngles.y;
			
			//high
			currentHeight = transform.position.z;
			// Height is measured along z here: at ratio 0.5 the goal is target z + 5 * 0.5 + 3.5,
			// which is target z + 6.
			wantedHeight = target.position.z + MaxDistance * mRatio + MinDistance;
			
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, RotationDamping * Time.deltaTime);
			// Lerp with damping times deltaTime closes a fixed share of the gap each frame, so the
			// camera trails the car and then catches up smoothly.
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, HeightDamping * Time.deltaTime);
			//plus the viewangle
			currentRotation = Quaternion.Euler(0, currentRotationAngle , 0);
			
			//change the viewangle
			wantedDistance = wantedDistanceTemp * (1 - mRatio);
			
			currentDistance = Mathf.Lerp(currentDistance, wantedDistance, DistaceDamping * Time.deltaTime);
			
			//y to repair you want
			wantedPosition = target.position;
			// Offsets the camera opposite to the rotated left, by a distance that shrinks from 0.9
			// at rest to 0 at top speed; at ratio 0.5 it aims for 0.45.
			wantedPosition -= currentRotation * Vector3.left * currentDistance;
			wantedPosition.z = currentHeight;
			wantedPosition.y += wantedHeightY;
			transform.position = wantedPosition;
			
			//camera is look on the car
			transform.LookAt(target.position);
		}
	}

	/// <summary>
	/// Sets the shake start pose and strength; LateUpdate then lowers shake_intensity by decay each
	/// frame until it is no longer above 0.
	/// </summary>
	public void Shake(float intensity, float decay)
	{
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = intensity;
		shake_decay = decay;
	}
}

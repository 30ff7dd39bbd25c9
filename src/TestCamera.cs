/*
 * Chase camera that, in LateUpdate, places itself beside the target car and looks at it, pulling
 * closer and moving further along world z as the car's speed ratio rises. Start finds the target
 * by name among the parent's children and caches its CarController, so both must exist.
 */
using UnityEngine;

public class TestCamera : MonoBehaviour
{
	public Transform target;
	
	private float currentDistance = 0.0f;
	
	private float wantedDistanceTemp = 0.0f;
	
	private float wantedDistance=0.9f;
	
    private float wantedRotationAngle = 0.0f;
    
	private float wantedHeight = 0.0f;
    
	private float wantedHeightY=0.7f;
    
	private float currentRotationAngle = 0.0f;
   
	private float currentHeight = 0.0f;

    public float MaxDistance = 10;
    
	public float MinDistance = 5;

    public float HeightDamping = 1;
    
	public float DistaceDamping = 1;
    
	public float RotationDamping = 1;

    private float mRatio = 0.0f;

	private Transform parent;

    [HideInInspector]
    public CarController mCarController;

    private Quaternion currentRotation;

    private Vector3 wantedPosition;
	
	// Use this for initialization
	void Start ()
	{
		parent = transform.parent;
		
		Transform[] childs = parent.transform.GetComponentsInChildren<Transform>();
		
		foreach (Transform child in childs)
		{
			// The last child whose lowercased name matches CarData.CarName wins; if none matches,
			// the inspector-assigned target is kept.
			if (child.name.ToLower().Equals(CarData.CarName))
			{
				target = child;
			}
		}
        
		mCarController = target.GetComponent<CarController>();

        wantedDistanceTemp = wantedDistance;
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

    /// <summary>
    ///  更新相机位置
    /// </summary>
    void LateUpdate()
    {
		// Speed ratio, for example 0.5 at half of mMaxVelocity; the distance and z offset below
		// scale with it.
		mRatio = mCarController.CarSpeed / mCarController.mMaxVelocity;
		
		currentRotationAngle = transform.eulerAngles.y;
	
		wantedRotationAngle = target.eulerAngles.y;
	
		currentHeight = transform.position.z;
	
		// World z is treated as the height axis: with the defaults at ratio 0.5, this is target z
		// + 5 + 5.
		wantedHeight = target.position.z + (MaxDistance * mRatio) + MinDistance;
	
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, RotationDamping * Time.deltaTime);
	
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, HeightDamping * Time.deltaTime);

		currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
	
		// wantedDistanceTemp keeps the starting 0.9, so at ratio 0.5 the target distance is 0.45,
		// and at full speed it is 0.
		wantedDistance = wantedDistanceTemp * (1.0f - mRatio);

		// Lerping by damping*deltaTime closes that fraction of the gap each frame, about 2% at
		// damping 1 and 0.02 seconds.
		currentDistance = Mathf.Lerp(currentDistance, wantedDistance, DistaceDamping * Time.deltaTime);
	
		wantedPosition = target.position;

		// Subtracting the yaw-rotated left vector puts the camera to the right of the target in
		// the smoothed yaw frame.
		wantedPosition -= currentRotation * Vector3.left * currentDistance;

        wantedPosition.z = currentHeight;

        wantedPosition.y += wantedHeightY;
	
		transform.position = wantedPosition;
	
		transform.LookAt(target.position);
    }
}

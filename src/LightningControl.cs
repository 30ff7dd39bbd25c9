/*
 * Places a lightning quad in front of a camera transform. Show picks a random texture and sideways
 * lean, sets full alpha on the shared material, and puts the object distanceToCamera ahead along
 * the camera's yaw at height zero. While isShow is true, Update re-places it every frame using the
 * same dir and rotation.
 */
using UnityEngine;

public class LightningControl : MonoBehaviour {

	public float hideSpeed;

	public static LightningControl instance;

	void Awake()
	{
		instance=this;
	}
	
	void OnDestroy()
	{
		instance=null;
	}

	void Start () 
	{
		// This writes sharedMaterial, so the alpha change applies to every renderer using that
		// material.
		renderer.sharedMaterial.color=new Color(1,1,1,lightningMinAlpha);
	}
	
	public float distanceToCamera;
	public Transform planeCamera;

	void Update () 
	{
		if (isHide)
		{
			Hide();
		}

		if (isShow)
		{
			transform.position=planeCamera.position;
			
			transform.position+=wantedRotation*dir*distanceToCamera;
			
			transform.position=new Vector3(transform.position.x,0,transform.position.z);
		}

	}

	private bool isHide;
	public bool isShow;

	public Vector3 dir;
	public float lightTime;

	private Quaternion wantedRotation;

	public Texture[] lightningTexture=new Texture[3];

	public float cloudyMaskMinAlpha;
	public float cloudyMaskMaxAlpha;
	public float lightningMinAlpha;
	public float lightningMaxAlpha;



	public void Show()
	{
		// x lies in [-0.5, 0.5] and dir is not normalized, so at x=0.5 the offset length is about
		// 1.118 times distanceToCamera.
		float x=Random.Range(-0.5f,0.5f);

		dir=new Vector3(x,0,1);

		renderer.sharedMaterial.color=new Color(1,1,1,lightningMaxAlpha);

		// The integer Random.Range excludes its maximum, so num is 1 to 3 and the index is 0 to 2,
		// matching the three-slot texture array.
		int num=Random.Range(1,4);
		renderer.sharedMaterial.mainTexture=lightningTexture[num-1];

		// Only the camera's yaw is kept, so camera pitch never tilts the offset or the object.
		wantedRotation=Quaternion.Euler(0,planeCamera.eulerAngles.y,0);

		transform.position=planeCamera.position;
		
		transform.position+=
			wantedRotation*dir*distanceToCamera;
		
		transform.position=
			new Vector3(transform.position.x,0,transform.position.z);
		
		 transform.eulerAngles=
			new Vector3(0,planeCamera.eulerAngles.y,0);

		isHide = true;
	}

	public void Hide()
	{
	}
}

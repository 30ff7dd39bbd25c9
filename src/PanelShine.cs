using UnityEngine;

public class PanelShine : MonoBehaviour {

	public const float maxHeight = 100f;
	public Material mat;

	// Range of the shader's _Scale value.
	float start = 0.1f, end = 0.8f;

	public void appear(Vector3 position, Vector3 normal, float height)
	{
		// Caches the renderer's material on first use, so later calls reuse the same instance.
		if (mat == null) { 
			mat = renderer.material;
		}
		
		gameObject.active = true;
		if (height < 10) {   // Plane is on the ground.  Hover above it.
			transform.position = position + new Vector3(0, height * 0.333f, 0);
		} else {
			// Heights of 10 or more use a fixed offset of 5 instead.
			transform.position = position + new Vector3(0, 5, 0);
		}
		transform.rotation = Quaternion.LookRotation(normal);
		
		// Maps height linearly from maxHeight down to 0 onto start..end: height 0 gives 0.8,
		// height 50 gives 0.45. Heights outside 0..100 leave that range.
		mat.SetFloat("_Scale", (maxHeight - height) / maxHeight * (end-start) + start);
	}
	
	public void disappear()
	{
		gameObject.active = false;
	}
}

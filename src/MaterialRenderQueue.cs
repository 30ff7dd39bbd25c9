using UnityEngine;

public class MaterialRenderQueue : MonoBehaviour
{
	public Material mat;

	// Use this for initialization
	void Start()
	{
		// Logs the assigned material's render queue once at start; mat must be set.
		print(mat.renderQueue);
	}

	// Update is called once per frame
	void Update()
	{

	}
}

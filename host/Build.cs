using UnityEngine;

// Small builders shared by the host's scene and prefab code.
public static class Build
{
	static int cells;

	public static void Reset() { cells = 0; }

	// An object with a Transform, parented under parent when given.
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// A button: a GUITexture whose 6x6 screen rect is an 8 px grid cell of its own, in rows down from
	// the top edge (above 0.895 of the height, where the showroom camera and world carousel ignore presses).
	public static GameObject Button(string name, GameObject parent)
	{
		GameObject go = Tex(name, parent);
		int n = cells++, cols = Screen.width / 8;
		go.guiTexture.pixelInset = new Rect(1 + n % cols * 8, Screen.height - 7 - n / cols * 8, 6, 6);
		return go;
	}

	public static GameObject Text(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<GUIText>();
		return go;
	}

	// A GUITexture that is not a button (zero-size rect at the screen origin).
	public static GameObject Tex(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<GUITexture>();
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}
}

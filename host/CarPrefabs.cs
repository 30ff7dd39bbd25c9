using UnityEngine;
using B = Build;

// The car prefabs (CarShowCT.myCar, in PlayData.CarName order) and the cargo and rocket prefabs of the race scenes.
public static class CarPrefabs
{
	public static GameObject[] Cars;
	// Cargo by the names Audio_Collision counts: xigua, boxcube, icecube.
	public static GameObject[] Cargo;
	public static GameObject Rocket;

	static readonly string[] Four = { "wheelfl", "wheelfr", "wheelrl", "wheelrr" };

	public static void Build()
	{
		Cars = new GameObject[PlayData.CarName.Length];
		for (int i = 0; i < Cars.Length; i++)
		{
			string path = PlayData.CarName[i];
			GameObject car = B.Obj(path.Substring(path.LastIndexOf('/') + 1));
			car.transform.position = new Vector3(0, 1, 0);
			if (path == Control.HEXAWHEEL)
			{
				// Two bodies; Instantiate renames only the root, so the bodies carry their instance names.
				Body(B.Obj("hexawheel_f(Clone)", car), true, false, "wheelfl", "wheelfr", "wheelml", "wheelmr");
				Body(B.Obj("hexawheel_r(Clone)", car), false, false, "wheelrl", "wheelrr");
			}
			else
				Body(car, true, path == Control.ARMY_TRUCK || path == Control.HANMMER_H1 || path == Control.F150, Four);
			Cars[i] = car;
		}
		Cargo = new GameObject[3];
		string[] cargo = { "xigua", "boxcube", "icecube" };
		for (int i = 0; i < 3; i++)
		{
			Cargo[i] = B.Obj(cargo[i]);
			B.Add<Rigidbody>(Cargo[i]);
			B.Add<BoxCollider>(Cargo[i]);
			B.Add<MeshRenderer>(Cargo[i]);
		}
		Rocket = B.Obj("rocket");
		B.Add<Rigidbody>(Rocket);
		B.Add<BoxCollider>(Rocket);
	}

	// A car body: Rigidbody, collider, CarController, wheel colliders and wheel meshes; a cargo car also counts
	// cargo in its bed (Audio_Collision with a trigger; on the body, which gets its colliders' messages).
	static void Body(GameObject body, bool controller, bool cargo, params string[] wheels)
	{
		B.Add<Rigidbody>(body);
		B.Add<BoxCollider>(body);
		if (controller) B.Add<CarController>(body);
		if (cargo)
		{
			B.Add<BoxCollider>(body).isTrigger = true;
			B.Add<Audio_Collision>(body);
		}
		B.Add<MeshRenderer>(B.Obj("body", body));
		foreach (string w in wheels)
		{
			WheelCollider wc = B.Add<WheelCollider>(B.Obj(w, body));
			GameObject mesh = B.Obj("lun" + w.Substring(5), body);
			B.Add<MeshRenderer>(mesh);
			WheelController c = B.Add<WheelController>(mesh);
			c.mWheelCollider = wc;
			c.chentu = B.Add<ParticleSystem>(B.Obj("chentu", mesh));
			c.qudong = B.Add<ParticleSystem>(B.Obj("qudong", mesh));
		}
	}

	// A live CarShowCT; myCar is its own array, since leaving a race empties it.
	public static GameObject AddCarShowCT()
	{
		GameObject go = B.Obj("carshowct");
		B.Add<CarShowCT>(go).myCar = (GameObject[])Cars.Clone();
		return go;
	}
}

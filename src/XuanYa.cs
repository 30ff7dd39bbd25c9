using UnityEngine;

public class XuanYa : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter(Collider collider) {
        // This matches only when CarData.CarName is stored in lowercase.
        if (collider.name.ToLower().Equals(CarData.CarName)) {
            Destroy(Control.instance.Car);
        }
    }
}

/*
 * Car preview switcher. ChangeCar activates only the chosen one of eleven cars, moves it to the
 * world origin, hides the rest and sets initCar. An index outside 0 to 10 hides every car.
 */
using UnityEngine;

public class CarShowCT : MonoBehaviour
{

    public static CarShowCT instance = null;
    public GameObject[] myCar = new GameObject[11];

    public bool initCar;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeCar(int carNumber)
    {
        for (int i = 0; i < 11; i++)
        {
            if (i == carNumber)
            {
                myCar[i].SetActiveRecursively(true);
                myCar[i].transform.position = Vector3.zero;
            }
            else
            {
                myCar[i].SetActiveRecursively(false);
            }
        }

        initCar = true;
    }
}

/*
 * Keeps a live race ranking and shows the player's place. Start registers the singleton, puts the
 * selected player car in slot 0 and schedules ManualUpdate every 0.2 seconds. The position text is
 * written only once CanShowPosition turns true after 6.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceManager : MonoBehaviour {
    public Car[] allCars;
    public Car[] carOrder;

    public static RaceManager Inst;

    public Text PositionText;

    public void Start()
    {
        Inst = this;
        // SelectedCar is 1-based, so a stored 3 picks AllPlayerCars[2].
        allCars[0] = InstCar.Inst.AllPlayerCars[PlayerPrefs.GetInt("SelectedCar") - 1].gameObject.GetComponent<Car>();
        CanShowPosition = false;
        
        carOrder = new Car[allCars.Length];

        InvokeRepeating("ManualUpdate", 0.2f, 0.2f);
        Invoke("MakeCanShowPositionTrue", 6.5f);
    }
    public bool CanShowPosition;
    void MakeCanShowPositionTrue()
    {
        CanShowPosition = true;
    }
    public void ManualUpdate()
    {
        foreach (Car car in allCars)
        {
            // GetCarPosition is used as a 1-based rank, so the car in first place goes to
            // carOrder[0].
            carOrder[car.GetCarPosition(allCars)-1] = car;
            if (CanShowPosition)
            {
                for (int i = 0; i < carOrder.Length; i++)
                {
                    if (carOrder[i].gameObject && carOrder[i].gameObject.tag == "Player")
                    {
                        PositionText.text=(i+1).ToString();
                    }
                }
            }
        }
    }

    void Update()
    {
    }
}

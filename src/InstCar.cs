/*
 * Places the chosen player car in the scene during Awake and exposes it as TempTrainObj, which
 * GameManager.Start reads.
 */
using UnityEngine;

public class InstCar : MonoBehaviour {

    public GameObject[] AllPlayerCars;
    public static InstCar Inst;
    public int TempForInstCar;
    public  Vector3 Position;
    public Vector3 Rotation;
    public GameObject TempTrainObj;
    public bool IsAiLevel;

    void Awake()
    {
        Inst = this;
        //If No selected Car
        if (!PlayerPrefs.HasKey("SelectedCar"))
        {
            // SelectedCar counts from 1, so a value of 1 selects AllPlayerCars[0].
            PlayerPrefs.SetInt("SelectedCar", 1);
        } 
        // Non-AI levels spawn a copy at Position, using Rotation as Euler angles. AI levels
        // activate the car already in the scene.
        if (!IsAiLevel)
        {
            TempTrainObj = Instantiate(AllPlayerCars[PlayerPrefs.GetInt("SelectedCar") - 1], Position, Quaternion.Euler(Rotation)) as GameObject;
        }
        if (IsAiLevel)
        {
            AllPlayerCars[PlayerPrefs.GetInt("SelectedCar") - 1].gameObject.SetActive(true);
            TempTrainObj =  AllPlayerCars[PlayerPrefs.GetInt("SelectedCar") - 1].gameObject;
        }
    }
	void Update () {
	
	}
}

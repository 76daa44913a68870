/*
 * Tracks one car's checkpoint and lap progress through trigger hits, and drives level completion,
 * time pickups and, in infection mode, car elimination. TotalCheckPointsObj is an ordered list,
 * and element 0 counts laps. Hitting the last element while CurrentLap already equals
 * TotalLapsForOneVersOneLevel stores "CanCallLevelComplete" = 1 in PlayerPrefs. Update polls that
 * value and shows GameManager's LevelCompleteObj. Start resets all three PlayerPrefs flags, so
 * each run begins uncompleted.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLapChecker : MonoBehaviour {

	public GameObject[] TotalCheckPointsObj;
	public int TotalCheckPointsPassed;
	public int CurrentCheckPoint;
	public int CurrentLap;
	public int TotalCheckPoints;
	public bool TempBoolForLevelComplete;

	public Text CurrentLapText;
	// Use this for initialization
	void Start () {
		CurrentCheckPoint = 0;
		TotalCheckPoints= TotalCheckPointsObj.Length;
		Debug.Log(TotalCheckPoints);
		CurrentLap =0;
		PlayerPrefs.SetInt("LevelCompleteChecker" , 0);
		PlayerPrefs.SetInt("LevelFailChecker",0);
		TempBoolForLevelComplete = true;
		PlayerPrefs.SetInt("CanCallLevelComplete" , 0);
	}
	
	// Update is called once per frame
	void Update () {
		if(CurrentLapText)
		{
			CurrentLapText.text = CurrentLap.ToString();
		}


		// This is checked every frame, so once the flag is set the object is activated again on
		// each later frame.
		if(GameManager.Inst.IsOneVersOneLevel && CurrentLap ==GameManager.Inst.TotalLapsForOneVersOneLevel && PlayerPrefs.GetInt("CanCallLevelComplete") == 1)
		{
			
			Debug.Log("CanShowLevelCompleteObj");
			GameManager.Inst.LevelCompleteObj.gameObject.SetActive(true);
		}

		if(GameManager.Inst.IsInfectionMode && CurrentLap ==GameManager.Inst.TotalLapsForOneVersOneLevel && PlayerPrefs.GetInt("CanCallLevelComplete") == 1)
		{
			
			Debug.Log("CanShowLevelCompleteObj");
			GameManager.Inst.LevelCompleteObj.gameObject.SetActive(true);
		}


	}
	void OnTriggerEnter(Collider Coll)
	{
		if(Coll.gameObject.tag =="CheckPoint")
		{
			// This test comes before the lap increment. With 3 laps, the third crossing of element
			// 0 sets CurrentLap to 3, and the last checkpoint after that sets the flag.
			if(CurrentLap == GameManager.Inst.TotalLapsForOneVersOneLevel && Coll.gameObject == TotalCheckPointsObj[TotalCheckPoints-1])
			{
				Debug.Log("aaaaaa");
				PlayerPrefs.SetInt("CanCallLevelComplete" , 1);
			}
			// CurrentLap starts at 0, so the first crossing of element 0 makes it 1. The Car
			// component is kept in step with it.
			if(Coll.gameObject == TotalCheckPointsObj[0])
			{
				Debug.Log("IncreaseLap");
				CurrentLap+=1;
				this.gameObject.GetComponent<Car>().currentLap = CurrentLap;

				if(GameManager.Inst.IsInfectionMode)
				{
					// On laps 2, 3 and 4, control is taken from the cars at carOrder indexes 3, 2
					// and 1 in turn. If that car is tagged Player, the level text is called.
					if(CurrentLap == 2)
					{
					Car tempCar = RaceManager.Inst.carOrder[3];

					Debug.Log(tempCar.name);

					tempCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
					if(tempCar.gameObject.tag =="Player")
					{
						GameManager.Inst.CallLevelText();
					}
					
					}
					if(CurrentLap == 3)
					{
					Car tempCar = RaceManager.Inst.carOrder[2];

					Debug.Log(tempCar.name);

					tempCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
					if(tempCar.gameObject.tag =="Player")
					{
						GameManager.Inst.CallLevelText();
					}

					}
					if(CurrentLap == 4)
					{
					Car tempCar = RaceManager.Inst.carOrder[1];

					Debug.Log(tempCar.name);

					tempCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
					if(tempCar.gameObject.tag =="Player")
					{
						GameManager.Inst.CallLevelText();
					}
					}	
				}
			}

			// This advance runs for any CheckPoint-tagged hit. It hides the current checkpoint,
			// steps the index and shows the next one. For example, with 5 checkpoints, index 4
			// becomes 5 and wraps to 0.
			TotalCheckPointsObj[CurrentCheckPoint].gameObject.SetActive(false);
			CurrentCheckPoint+=1;
			if(CurrentCheckPoint>=TotalCheckPoints)
			{
				CurrentCheckPoint = 0;
			}
			TotalCheckPointsObj[CurrentCheckPoint].gameObject.SetActive(true);
		}

		if(Coll.gameObject.tag =="LevelCompleteObj")
		{
			Debug.Log("Hitted the Level Complete Obj");
			PlayerPrefs.SetInt("LevelCompleteChecker" , 1);
		}

		// Pickups count only while LevelFailChecker is 0. The pickup is deactivated so it adds
		// time once, and its text is hidden after 0.75 s.
		if(Coll.gameObject.tag =="AddTime" && PlayerPrefs.GetInt("LevelFailChecker") ==0)
		{
			Debug.Log("AddTime");
			GameManager.Inst.time_to_complete += Coll.gameObject.GetComponent<AmountOfTimeToAdd>().TimeToAdd;
			GameManager.Inst.AddedTimeText.gameObject.SetActive(true);
			GameManager.Inst.AddedTimeText.text = "+"+Coll.gameObject.GetComponent<AmountOfTimeToAdd>().TimeToAdd.ToString()+"Seconds";
			Coll.gameObject.SetActive(false);
			Invoke("MakeAddedTimeFalse", 0.75f);
		}

	}
	void MakeAddedTimeFalse()
	{
		GameManager.Inst.AddedTimeText.gameObject.SetActive(false);
	}
}

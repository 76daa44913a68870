/*
 * Keeps the car's headlight object and two on/off indicator objects in step with a light switch.
 * Start sets the initial state from IsNightMode and applies it one second later through Invoke. A
 * press of the Light button flips the state and applies it at once. If no light object is
 * assigned, it is looked up by the name HeadLightsNew.
 */
using UnityEngine;

public class CarLightsEnable : MonoBehaviour {

	public GameObject CarLightsObj;
	public bool EnableLight;
	public bool TempBool;
	public GameObject LightEnable;
	public GameObject LightDisable;
	public bool IsNightMode;

	// Use this for initialization
	void Start () {
	
		if(CarLightsObj == null){
			CarLightsObj = GameObject.Find("HeadLightsNew");
		}

		if(IsNightMode)
		{
			EnableLight = true;
		}
		else
		{
			EnableLight = false;
		}
		TempBool = true;
		Invoke("ChangeLight",1f);
	}
	
	// Update is called once per frame
	void Update () {


		// The lookup is repeated every frame for as long as no object is found.
		if(CarLightsObj == null){
			CarLightsObj = GameObject.Find("HeadLightsNew");
		}

	}
	public void ButtonAction(string ClickedButton){
		
		if(ClickedButton == "Light" && TempBool){
			EnableLight = !EnableLight;
			// Further presses are ignored for 0.5 s. MakeTempBoolTrue sets TempBool back to true
			// to accept them again.
			TempBool = false;
			Invoke("MakeTempBoolTrue",0.5f);
			ChangeLight();
		}
	}
	
	void ChangeLight(){
		
		if(EnableLight){
			
			// Without a light object, the two indicators still switch.
			if(CarLightsObj)
			{
				CarLightsObj.gameObject.SetActive(true);
			}
			
			Debug.Log("LightsOn");
			LightDisable.gameObject.SetActive(false);
			LightEnable.gameObject.SetActive(true);
		}
		
		if(!EnableLight){
			
			if(CarLightsObj)
			{
				CarLightsObj.gameObject.SetActive(false);
			}
			Debug.Log("LightsOff");
			LightDisable.gameObject.SetActive(true);
			LightEnable.gameObject.SetActive(false);
		}
	}
	
	void MakeTempBoolTrue(){
		
		TempBool = true;
	}
}

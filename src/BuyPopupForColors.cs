/*
 * Completes a colour purchase for the car currently chosen in CarSelManager when the popup's Buy
 * button is pressed. The part being bought comes from the stored int BuyingForCarBodyColor (1
 * body, 2 tyre, 3 glass, 4 drift), and the colour number comes from TempForColorValue. Both are
 * read from PlayerPrefs, so whatever opens the popup must store them first. A purchase writes an
 * unlock key, closes this popup and CustomizeNew's buy view, and hides the matching lock icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyPopupForColors : MonoBehaviour {
	
	public static BuyPopupForColors Inst;

	public Image ColorImage;
	public Text price;
	public GameObject BupPopup;


	// Use this for initialization
	void Start () {
		Inst = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ButtonActions(string ClickedButtons){


		if(ClickedButtons == "Buy"){

			// The purchase branch runs whenever the stored TotalScore is zero or more.
			if(PlayerPrefs.GetInt("TotalScore") >= 0){

				if(PlayerPrefs.GetInt("BuyingForCarBodyColor") == 1){
					PlayerPrefs.SetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + PlayerPrefs.GetInt("TempForColorValue"), 1);
					Debug.Log("BuyedBodyColor");
					
					BupPopup.gameObject.SetActive(false);
					CustomizeNew.Inst.CloseBuy();
					// Colour numbers are 1-based. With TempForColorValue 3 this hides
					// PlayerColorLocks[2], and with CurrentCount 2 it sets the key
					// UnlockedCar2BodyColors3.
					CustomizeNew.Inst.PlayerColorLocks[PlayerPrefs.GetInt("TempForColorValue")-1].gameObject.SetActive(false);
					PlayerPrefs.SetInt("PlayerCar"+CarSelManager.Inst.CurrentCount+"BodySelectedColor", PlayerPrefs.GetInt("TempForColorValue"));
					CarColorChanger.Inst.UpdateCarBodyColors();
				}

				if(PlayerPrefs.GetInt("BuyingForCarBodyColor") == 2){
					PlayerPrefs.SetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + PlayerPrefs.GetInt("TempForColorValue"), 1);
					Debug.Log("BuyedTyreColor");
					
					BupPopup.gameObject.SetActive(false);
					CustomizeNew.Inst.CloseBuy();
					CustomizeNew.Inst.PlayerColorLocks[PlayerPrefs.GetInt("TempForColorValue")-1].gameObject.SetActive(false);
					PlayerPrefs.SetInt("PlayerCar"+CarSelManager.Inst.CurrentCount+"TyreSelectedColor", PlayerPrefs.GetInt("TempForColorValue"));
					// UpdateCarBodyColors repaints body, glass and all four tyres, so it also
					// shows the new tyre colour.
					CarColorChanger.Inst.UpdateCarBodyColors();
				}

				if(PlayerPrefs.GetInt("BuyingForCarBodyColor") == 3){
					PlayerPrefs.SetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + PlayerPrefs.GetInt("TempForColorValue"), 1);
					Debug.Log("BuyedGlassColor");
					
					BupPopup.gameObject.SetActive(false);
					CustomizeNew.Inst.CloseBuy();
					CustomizeNew.Inst.PlayerColorLocks[PlayerPrefs.GetInt("TempForColorValue")-1].gameObject.SetActive(false);
					PlayerPrefs.SetInt("PlayerCar"+CarSelManager.Inst.CurrentCount+"GlassSelectedColor", PlayerPrefs.GetInt("TempForColorValue"));
					CarColorChanger.Inst.UpdateCarBodyColors();
				}

				// Drift colours are only unlocked here; no selected-colour key is written and
				// nothing is repainted.
				if(PlayerPrefs.GetInt("BuyingForCarBodyColor") == 4){
					PlayerPrefs.SetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + PlayerPrefs.GetInt("TempForColorValue"), 1);
					Debug.Log("BuyedDriftColor");
					
					BupPopup.gameObject.SetActive(false);
					CustomizeNew.Inst.CloseBuy();
					CustomizeNew.Inst.PlayerColorLocks[PlayerPrefs.GetInt("TempForColorValue")-1].gameObject.SetActive(false);
				}
			}
		}
	}
}

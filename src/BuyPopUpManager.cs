using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The car part buy popup. CarSelManager shows the price and the part's picture; "ClickedCarpart"
/// tells the part: 1 engine, 2 tyre, 3 exhaust, 4 body, 5 disk brake, 6 suspension.
/// </summary>
public class BuyPopUpManager : MonoBehaviour {

	public static BuyPopUpManager Inst;
	public Text Price;
	public GameObject[] CarParts;

	// The part names of the "UnlockedCar<Part>Parts<car>" keys, in "ClickedCarpart" order.
	string[] PartNames = { "Engine", "Tyre", "Exaust", "Body", "DiskBrake", "Suspension" };

	void Awake () {
		Inst = this;
	}

	public void ButtonActions (string ClickedButton) {
		if (ClickedButton == "Buy") {
			int CarPart = PlayerPrefs.GetInt ("ClickedCarpart");
			int CarNum = CarSelManager.Inst.CurrentCount;
			// Nothing is bought without enough coins for the price shown.
			if (PlayerPrefs.GetInt ("TotalScore") >= int.Parse (Price.text)) {
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") - int.Parse (Price.text));
				PlayerPrefs.SetInt ("UnlockedCar" + PartNames [CarPart - 1] + "Parts" + CarNum, 1);
				PlayerPrefs.SetInt ("NoOfPartsCollectedForCar" + CarNum, PlayerPrefs.GetInt ("NoOfPartsCollectedForCar" + CarNum) + 1);
				Debug.Log ("Buyed" + PartNames [CarPart - 1] + "ForCar" + CarNum);
				CarParts [CarPart - 1].gameObject.SetActive (false);
				CarSelManager.Inst.CloseBuyPopup ();
			}
		}
	}
}

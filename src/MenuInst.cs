/*
 * Opens the Menu scene on the panel chosen by IsCameFromLevelComplete: 0 or a missing key shows
 * the main menu, 1 car selection, 2 level selection and 3 the store.
 */
using UnityEngine;

public class MenuInst : MonoBehaviour {
	public GameObject MenuObj,CarSelObj,LevelSelObj,StoreObj;
	void Start () {
		if (PlayerPrefs.GetInt ("IsCameFromLevelComplete") == 0) {
			MenuObj.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("IsCameFromLevelComplete") == 1) {
			CarSelObj.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("IsCameFromLevelComplete") == 2) {
			LevelSelObj.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("IsCameFromLevelComplete") == 3) {
			StoreObj.gameObject.SetActive (true);
		}
	}
	
	void Update () {
	
	}
}

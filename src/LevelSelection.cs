/*
 * Runs level selection in two layers: a mode screen with Summer, Winter and Rainy buttons, and for
 * each mode a level grid split into two pages. Progress lives in PlayerPrefs. UnlockedLevels
 * decides which lock overlays hide, which modes open and which page shows first. IsModeSelected (1
 * mode screen, 2 level grid) and WhichModeSelected (1 to 3) record where the player is.
 * ButtonActions receives button names from the UI and runs most actions through Invoke after a
 * short delay. Picking a level stores ClickedLevel and hands its scene name to the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	public GameObject SummerLevels;
	public GameObject WinterLevels;
	public GameObject RainyLevels;
	public GameObject ModeSelObj;
	public GameObject SummerLevelPart1, SummerLevelsPar2;
	public GameObject WinterLevelsPart1, WinterLevelsPart2;
	public GameObject RainyLevelsPart1, RainyLevelsPart2;
	/// <summary>
	/// Only the length of TotalLevelsInMode is read; it caps the Level button numbers ButtonActions
	/// accepts.
	/// </summary>
	public GameObject[] TotalLevelsInMode;
	/// <summary>
	/// Each image array holds one entry per level of its mode, indexed from 0, and the matching
	/// sprite arrays line up with it by index; the unselect helpers assume at least 12 entries in
	/// each.
	/// </summary>
	public Image[] SummerLevelImages, WinterLevelsImages,RainyLevelImages;
	public Sprite[] SummerUnSelectedLevels ,SummerSelectedLevels;
	public Sprite[] WinterUnSelectedLevels,WinterSelectedLevels;
	public Sprite[] RainyUnSelectedLevels,RainySelectedLevels;
	public GameObject ContinueBtn,NextBtn,PrevBtn,ModeBackBtn,LevelsBackBtn,Levelsobj,CarSelObj,StoreObj;
	/// <summary>
	/// Lock overlays indexed by level number minus one; Start hides the first UnlockedLevels of
	/// them, so the array needs at least that many entries.
	/// </summary>
	public GameObject[] LockedLevels;
	public Text TotalScroreAvailable;
	public Text MissionCountText;
	/// <summary>
	/// The three mode buttons in the order Summer, Winter, Rainy, matching indexes 0 to 2 of
	/// ModesUnselected and Modesselected.
	/// </summary>
	public GameObject[] ModesSelected;
	public Sprite[] ModesUnselected,Modesselected;
	void Start()
	{
		// These are reset on every start, so the mode screen shows first.
		PlayerPrefs.SetInt ("WhichModeSelected", 1);
		PlayerPrefs.SetInt ("ClickedLevel", 1);
		PlayerPrefs.SetInt ("IsModeSelected", 1);
		// On a first run no UnlockedLevels key exists, so level 1 starts unlocked.
		if (!PlayerPrefs.HasKey ("UnlockedLevels")) {
            PlayerPrefs.SetInt("UnlockedLevels", 1);
		}
		// Hides overlays for levels 1 to UnlockedLevels; e.g. with 5 unlocked, LockedLevels[0]
		// through [4] are hidden.
		for (int i = 0; i < PlayerPrefs.GetInt ("UnlockedLevels"); i++) {
			LockedLevels [i].gameObject.SetActive (false);
		}

        if (SoundController.Static)
        {
            SoundController.Static.CarselSoundFun();
        }

        // Jumps straight to the mode holding the newest unlocked level: 2 to 12 Summer, 13 to 24
        // Winter, 25 to 30 Rainy. With only level 1 unlocked the mode screen stays. E.g. 15
        // unlocked opens Winter on its first page. These calls run immediately, not through
        // Invoke.
        if (PlayerPrefs.GetInt("UnlockedLevels") > 1 && PlayerPrefs.GetInt("UnlockedLevels") <= 12)
        {
            SummerBtnAction();
        }
        if (PlayerPrefs.GetInt("UnlockedLevels") > 12 && PlayerPrefs.GetInt("UnlockedLevels") <= 24)
        {
            WinterBtnAction();
        }
        if (PlayerPrefs.GetInt("UnlockedLevels") > 24 && PlayerPrefs.GetInt("UnlockedLevels") <= 30)
        {
            RainyBtnAction();
        }
    }

	void Update()
	{
		// Escape goes back one layer after the same 0.5 s delay as the on-screen buttons: from any
		// season grid to the mode screen, or from the mode screen to car selection.
		if (Input.GetKeyDown (KeyCode.Escape)) {

            if (SummerLevels.gameObject.activeInHierarchy)
            {
                Invoke("LevelsBackBtnAction", 0.5f);
            }
            else if (WinterLevels.gameObject.activeInHierarchy)
            {
                Invoke("LevelsBackBtnAction", 0.5f);
            }
            else if (RainyLevels.gameObject.activeInHierarchy)
            {
                Invoke("LevelsBackBtnAction", 0.5f);
            }
            else if (ModeSelObj.gameObject.activeInHierarchy)
            {
                Invoke("ModeBackBtnAction", 0.5f);
            }
        }

		TotalScroreAvailable.text = (PlayerPrefs.GetInt ("TotalScore")).ToString ();
		MissionCountText.text = (PlayerPrefs.GetInt ("UnlockedLevels")).ToString ();



		// Navigation buttons are reset every frame from IsModeSelected. On the mode screen paging
		// is hidden and only the mode back button shows. On a level grid only the back buttons are
		// set here, and Next and Prev are left to the season and paging actions.
		if (PlayerPrefs.GetInt ("IsModeSelected") == 1) {
			NextBtn.gameObject.SetActive (false);
			PrevBtn.gameObject.SetActive (false);
			ModeBackBtn.gameObject.SetActive (true);
			LevelsBackBtn.gameObject.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("IsModeSelected") == 2) {
			ModeBackBtn.gameObject.SetActive (false);
			LevelsBackBtn.gameObject.SetActive (true);
		}
	}


	void SummerBtnAction()
	{
		// Each season action stores IsModeSelected 2 and its own mode number before swapping the
		// mode screen for its panel; Next, Prev and Update rely on these values.
		PlayerPrefs.SetInt ("IsModeSelected", 2);
		PlayerPrefs.SetInt ("WhichModeSelected", 1);
		ModeSelObj.gameObject.SetActive (false);
		SummerLevels.gameObject.SetActive (true);
		// Picks the page of the newest unlocked level: up to 6 page one, from 7 page two.
		if (PlayerPrefs.GetInt ("UnlockedLevels") <= 6) {
			NextBtn.gameObject.SetActive (true);
			PrevBtn.gameObject.SetActive (false);
			SummerLevelPart1.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("UnlockedLevels") > 6) {

			NextBtn.gameObject.SetActive (false);
			PrevBtn.gameObject.SetActive (true);
			SummerLevelsPar2.gameObject.SetActive (true);
		}

	}

	void WinterBtnAction()
	{

		PlayerPrefs.SetInt ("IsModeSelected", 2);
		PlayerPrefs.SetInt ("WhichModeSelected", 2);
		ModeSelObj.gameObject.SetActive (false);
		WinterLevels.gameObject.SetActive (true);
		// Winter holds levels 13 to 24. With 13 to 18 unlocked it shows page one with Next; above
		// 18 it shows page two with Prev. E.g. 20 unlocked opens page two.
		if (PlayerPrefs.GetInt ("UnlockedLevels") > 12 &  PlayerPrefs.GetInt ("UnlockedLevels") <= 18) {
			NextBtn.gameObject.SetActive (true);
			PrevBtn.gameObject.SetActive (false);
			WinterLevelsPart1.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("UnlockedLevels") > 18) {

			NextBtn.gameObject.SetActive (false);
			PrevBtn.gameObject.SetActive (true);
			WinterLevelsPart2.gameObject.SetActive (true);
		}
	}

	void RainyBtnAction()
	{
		PlayerPrefs.SetInt ("IsModeSelected", 2);
		PlayerPrefs.SetInt ("WhichModeSelected", 3);
		ModeSelObj.gameObject.SetActive (false);
		RainyLevels.gameObject.SetActive (true);
		// Rainy holds levels 25 to 36 and splits at 30 the same way; with more than 36 unlocked
		// neither page is activated here.
		if (PlayerPrefs.GetInt ("UnlockedLevels") > 24 &  PlayerPrefs.GetInt ("UnlockedLevels") <= 30) {
			NextBtn.gameObject.SetActive (true);
			PrevBtn.gameObject.SetActive (false);
			RainyLevelsPart1.gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("UnlockedLevels") > 30 && PlayerPrefs.GetInt ("UnlockedLevels") <= 36) {
			NextBtn.gameObject.SetActive (false);
			PrevBtn.gameObject.SetActive (true);
			RainyLevelsPart2.gameObject.SetActive (true);
		}
	}

	void LevelsBackBtnAction()
	{
		// Returns from any season grid to the mode screen and puts the Modesselected sprite back
		// on all three mode buttons, undoing the swap ButtonActions makes when a mode is clicked.
		PlayerPrefs.SetInt ("IsModeSelected", 1);
		ModeSelObj.gameObject.SetActive (true);
		SummerLevels.gameObject.SetActive (false);
		WinterLevels.gameObject.SetActive (false);
		RainyLevels.gameObject.SetActive (false);
		ModesSelected [0].gameObject.GetComponent<Image> ().sprite = Modesselected [0];
		ModesSelected [1].gameObject.GetComponent<Image> ().sprite = Modesselected [1];
		ModesSelected [2].gameObject.GetComponent<Image> ().sprite = Modesselected [2];
	}

	void ModeBackBtnAction()
	{
		Levelsobj.gameObject.SetActive (false);
		CarSelObj.gameObject.SetActive (true);
	}

	/// <summary>
	/// CarSelectBtnAction and StoreBtnAction only toggle panel visibility, showing one Menu panel
	/// and hiding the other two; no scene is loaded.
	/// </summary>
	void CarSelectBtnAction()
	{
		Levelsobj.gameObject.SetActive (false);
		CarSelObj.gameObject.SetActive (true);
		StoreObj.gameObject.SetActive (false);
	}

	void StoreBtnAction()
	{
		Levelsobj.gameObject.SetActive (false);
		CarSelObj.gameObject.SetActive (false);
		StoreObj.gameObject.SetActive (true);
	}

	public void ButtonActions(string ClickedButton)
	{
		if(ClickedButton=="Rate")
		{
            Application.OpenURL("market://details?id=com.example.thisgame");
		}

		if(ClickedButton=="MenuMoreGames")
		{
			Debug.Log ("MoreGames");
			Application.OpenURL("market://search?q=pub:Sample Studio");
		}
		if (ClickedButton == "MenuUnlockAllLevels") {
			Debug.Log ("MenuUnlockAllLevels");
			// Starts the in-app purchase for the sixth entry of InAppPurchaseManager.allSkus.
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [5]);
		}

		if (ClickedButton =="SelectCar") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke ("CarSelectBtnAction", 0.5f);
		}
	
		if (ClickedButton =="Store") {
			if (SoundController.Static) {
				SoundController.Static.ButtonSound1Fun ();
			}
			Invoke ("StoreBtnAction", 0.5f);
		}

		if (ClickedButton == "LevelsBack") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke ("LevelsBackBtnAction", 0.5f);
		}

		if (ClickedButton == "ModeBack") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke ("ModeBackBtnAction", 0.5f);
		}



		if (ClickedButton =="Summer") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			// Puts the ModesUnselected sprite on the clicked mode button at once; the season panel
			// opens 0.5 s later, and LevelsBackBtnAction later restores the sprite.
			ModesSelected [0].gameObject.GetComponent<Image> ().sprite = ModesUnselected [0];
			Invoke ("SummerBtnAction", 0.5f);

		}

		if (ClickedButton =="Winter") {
			// Winter reacts only once more than 12 levels are unlocked, and Rainy only above 24; a
			// click on a locked mode plays no sound and does nothing.
			if (PlayerPrefs.GetInt("UnlockedLevels")>12 ) {
                if (SoundController.Static)
                {
                    SoundController.Static.ButtonSound1Fun();
                }
                ModesSelected [1].gameObject.GetComponent<Image> ().sprite = ModesUnselected [1];
                Invoke ("WinterBtnAction", 0.5f);
			}
		}
		if (ClickedButton =="Rainy") {
			if (PlayerPrefs.GetInt("UnlockedLevels")> 24 ) {
                if (SoundController.Static)
                {
                    SoundController.Static.ButtonSound1Fun();
                }
                ModesSelected [2].gameObject.GetComponent<Image> ().sprite = ModesUnselected [2];
                Invoke ("RainyBtnAction", 0.5f);
			}
		}


		if (ClickedButton == "Next") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            // Next moves to page two only when the current mode's page one is showing, but the
            // Next and Prev buttons are flipped either way; Prev below mirrors this.
            if (PlayerPrefs.GetInt ("WhichModeSelected") == 1 && SummerLevelPart1.gameObject.activeInHierarchy) {		
				SummerLevelPart1.gameObject.SetActive (false);
				SummerLevelsPar2.gameObject.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("WhichModeSelected") == 2 && WinterLevelsPart1.gameObject.activeInHierarchy) {
				WinterLevelsPart1.gameObject.SetActive (false);
				WinterLevelsPart2.gameObject.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("WhichModeSelected") == 3 && RainyLevelsPart1.gameObject.activeInHierarchy) {
				RainyLevelsPart1.gameObject.SetActive (false);
				RainyLevelsPart2.gameObject.SetActive (true);
			}

			NextBtn.gameObject.SetActive (false);
			PrevBtn.gameObject.SetActive (true);
		}
		if (ClickedButton == "Prev") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            if (PlayerPrefs.GetInt ("WhichModeSelected") == 1 && SummerLevelsPar2.gameObject.activeInHierarchy) {
				SummerLevelPart1.gameObject.SetActive (true);
				SummerLevelsPar2.gameObject.SetActive (false);

			}
			if (PlayerPrefs.GetInt ("WhichModeSelected") == 2 && WinterLevelsPart2.gameObject.activeInHierarchy) {
				WinterLevelsPart1.gameObject.SetActive (true);
				WinterLevelsPart2.gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetInt ("WhichModeSelected") == 3 && RainyLevelsPart2.gameObject.activeInHierarchy) {
				RainyLevelsPart1.gameObject.SetActive (true);
				RainyLevelsPart2.gameObject.SetActive (false);
			}

			NextBtn.gameObject.SetActive (true);
			PrevBtn.gameObject.SetActive (false);
		}

		// Matches the name against Level1 up to LevelN, where N is the length of
		// TotalLevelsInMode, and ignores levels above UnlockedLevels; e.g. Level7 with 5 unlocked
		// does nothing.
		for (int i = 1; i <= TotalLevelsInMode.Length; i++) {

			if (ClickedButton == "Level" + i && i <= PlayerPrefs.GetInt ("UnlockedLevels")) {
                if (SoundController.Static)
                {
                    SoundController.Static.ButtonSound1Fun();
                }

                Debug.Log ("ClickedLevel" + i);
				PlayerPrefs.SetInt ("ClickedLevel", i);
				// Maps the global level number to its season's image index: levels 1 to 12 use
				// i-1, 13 to 24 use i-13, and 25 to 36 use i-25. E.g. Level14 highlights
				// WinterLevelsImages[1]. The whole season is reset first, so only one image stays
				// highlighted.
				if (i <= 12) {
					MakeSummerImagesUnSel ();
					SummerLevelImages [i-1].gameObject.GetComponent<Image> ().sprite = SummerSelectedLevels [i-1];
				}
				if (i > 12 && i <= 24) {
					MakeWinterImagesUnSel ();
					WinterLevelsImages [i-13].gameObject.GetComponent<Image> ().sprite = WinterSelectedLevels [i-13];
				}
				if (i > 24 && i <= 36) {
					MakeRainyImagesUnSel ();
					RainyLevelImages [i-25].gameObject.GetComponent<Image> ().sprite = RainySelectedLevels [i-25];
				}

				// CallLoading reads ClickedLevel only when it runs, so the value stored above must
				// stay unchanged during the 0.4 s wait.
				Invoke ("CallLoading", 0.4f);
			}
		}

		if (ClickedButton == "Continue") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            // Continue plays the newest unlocked level, as LevelComplete's Next does.
            PlayerPrefs.SetInt ("ClickedLevel", PlayerPrefs.GetInt ("UnlockedLevels"));
            Invoke ("CallLoading", 0.5f);
		}

	}

	void CallLoading()
	{
        // Turns ClickedLevel into a scene name, e.g. 14 into Level14, and passes it through the
        // static Loading.LevelToLoad, which the Loading scene reads in Start to load that level in
        // the background.
        Loading.LevelToLoad = "Level" + (PlayerPrefs.GetInt("ClickedLevel")).ToString();
        Debug.Log("Level" + (PlayerPrefs.GetInt("ClickedLevel")).ToString());
        Application.LoadLevel("Loading");
	}


	void MakeSummerImagesUnSel()
	{

		// Puts the unselected sprite back on all 12 images of the mode; the image and sprite
		// arrays must each have at least 12 entries. Winter and Rainy use the same loop.
		for (int i=0; i<12; i++) {
			SummerLevelImages [i].gameObject.GetComponent<Image> ().sprite = SummerUnSelectedLevels [i];
		}
	}
	void MakeWinterImagesUnSel()
	{

		for (int i=0; i<12; i++) {
			WinterLevelsImages [i].gameObject.GetComponent<Image> ().sprite = WinterUnSelectedLevels [i];
		}
	}
	void MakeRainyImagesUnSel()
	{

		for (int i=0; i<12; i++) {
			RainyLevelImages [i].gameObject.GetComponent<Image> ().sprite = RainyUnSelectedLevels [i];
		}
	}



}

/*
 * Runs the car selection screen: CurrentCount holds the 1-based number of the car on show, only
 * that car and its parts panel are active, and all progress lives in PlayerPrefs keys built from a
 * part or car name plus the car number. Start seeds default keys and shows the saved car. Update
 * then redraws, every frame, the arrow buttons, the score and mission texts, each part slot's lock
 * or unlock sprite and the Locked/Owned label, and it turns collected-part counts into car
 * unlocks. UI buttons call ButtonActions with a string, which plays a sound and then moves between
 * cars, opens the part buy popup with its price, or switches to another menu panel, mostly after a
 * 0.5 second Invoke delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelManager : MonoBehaviour
{
		/// <summary>
		/// One-based number of the displayed car, kept between 1 and 12 by the Next and Prev
		/// branches; subtract 1 to index AllPlayerCars, AllPlayerCarsParts and the price arrays,
		/// e.g. car 3 uses index 2.
		/// </summary>
		public int CurrentCount;
		public GameObject BuyPopupObj;
		/// <summary>
		/// Assigned in Start; the part branches of ButtonActions read Inst.CurrentCount for the
		/// price, so they depend on Start having run first.
		/// </summary>
		public static CarSelManager Inst;
		/// <summary>
		/// Start and the Next/Prev branches loop over AllPlayerCars.Length and index
		/// AllPlayerCarsParts with the same i, so the parts array must be at least as long as the
		/// cars array.
		/// </summary>
		public GameObject[] AllPlayerCars;
		public GameObject[] AllPlayerCarsParts;
		/// <summary>
		/// Part prices per car, indexed by car number minus 1; the chosen entry is written as text
		/// into the buy popup.
		/// </summary>
		public int[] CarEnginePartsPrices;
		public int[] CarTyrePartsPrices;
		public int[] CarExaustPartsPrices;
		public int[] CarBodyPartsPrices;
		public int[] CarBrakePartsPrices;
		public int[] CarSuspensionPartsPrices;
		/// <summary>
		/// Slot images per car, indexed by car number minus 1; each Check...Images method reads 12
		/// entries from its array, so each of these six arrays needs at least 12.
		/// </summary>
		public GameObject[] CarsEngineBuyedImage;
		public GameObject[] CarsTyreBuyedImage;
		public GameObject[] CarsExaustBuyedImage;
		public GameObject[] CarsBodyBuyedImage;
		public GameObject[] CarsDiskBrakeBuyedImage;
		public GameObject[] CarsSuspensionBuyedImage;
		/// <summary>
		/// Shown on a part slot whose unlock flag is 0; UnlockImageForCarPart is shown for flag 1.
		/// </summary>
		public Sprite LockImageForCarPart;
		public Sprite UnlockImageForCarPart;
		public GameObject CustomizeObj;
		public GameObject CarSelObj;
		public GameObject MenuObj;
		public GameObject LevelSelobj;
		public GameObject StoreObj;
		public GameObject NextBtn;
		public GameObject PrevBtn;
		public Text CarLockText;
		public Text TotalScroreAvailable;
		public Text MissionCountText;

		void Start ()
		{
				Inst = this;
				// Car 1's six parts are forced unlocked on every Start, so its slots always show
				// the unlock sprite; the key suffix is the car number, not a part index.
				PlayerPrefs.SetInt ("UnlockedCarEngineParts1", 1);
				PlayerPrefs.SetInt ("UnlockedCarTyreParts1", 1);
				PlayerPrefs.SetInt ("UnlockedCarExaustParts1", 1);
				PlayerPrefs.SetInt ("UnlockedCarBodyParts1", 1);
				PlayerPrefs.SetInt ("UnlockedCarDiskBrakeParts1", 1);
				PlayerPrefs.SetInt ("UnlockedCarSuspensionParts1", 1);
				// Resets the last-clicked part code; the buy branches in ButtonActions later set
				// it to a value from 1 to 6.
				PlayerPrefs.SetInt ("ClickedCarpart", 0);
				// On a first launch no car is selected yet; car 1 is the default, as in InstCar.
				if (!PlayerPrefs.HasKey ("SelectedCar")) {
						PlayerPrefs.SetInt ("SelectedCar", 1);
				}
				CurrentCount = PlayerPrefs.GetInt ("SelectedCar");

				// Hide every car and parts panel before activating the one for CurrentCount, so
				// only one pair is visible.
				for (int i = 0; i < AllPlayerCars.Length; i++) {
						AllPlayerCars [i].gameObject.SetActive (false);
						AllPlayerCarsParts [i].gameObject.SetActive (false);
				}

				// SelectedCar holds a value from 1 to 12.
				AllPlayerCars [CurrentCount - 1].gameObject.SetActive (true);
				AllPlayerCarsParts [CurrentCount - 1].gameObject.SetActive (true);

				// Paint the part-slot sprites and seed the car unlock keys now, so the screen
				// reflects saved state before Update starts repeating the sprite work.
				CheckUnlockedEngineImages ();
				CheckUnlockedExaustImages ();
				CheckUnlockedTyreImages ();
				CheckUnlockedBodyImages ();
				CheckUnlockedDiskBrakeImages ();
				CheckUnlockedSuspensionImages ();
				PlayerfirstTimeLocks ();
				Debug.Log (CurrentCount);
				if (SoundController.Static) {
						SoundController.Static.CarselSoundFun ();
				}	
				// A new player starts at 0, which makes playBtnAction load level 1 directly
				// instead of opening level select.
				if (!PlayerPrefs.HasKey ("IsFirstInstDone")) {
						PlayerPrefs.SetInt ("IsFirstInstDone", 0);
				}
		}

		/// <summary>
		/// Creates each CarNUnlocked key only when it is missing, so saved progress is never
		/// overwritten: car 1 starts unlocked, cars 2 to 12 start locked. The
		/// NoOfPartsCollectedForCarN counters for cars 2 to 12 start at 0; car 1 gets no counter
		/// here.
		/// </summary>
		void PlayerfirstTimeLocks ()
		{
				if (!PlayerPrefs.HasKey ("Car1Unlocked")) {
						PlayerPrefs.SetInt ("Car1Unlocked", 1);
				}
				if (!PlayerPrefs.HasKey ("Car2Unlocked")) {
						PlayerPrefs.SetInt ("Car2Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car3Unlocked")) {
						PlayerPrefs.SetInt ("Car3Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car4Unlocked")) {
						PlayerPrefs.SetInt ("Car4Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car5Unlocked")) {
						PlayerPrefs.SetInt ("Car5Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car6Unlocked")) {
						PlayerPrefs.SetInt ("Car6Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car7Unlocked")) {
						PlayerPrefs.SetInt ("Car7Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car8Unlocked")) {
						PlayerPrefs.SetInt ("Car8Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car9Unlocked")) {
						PlayerPrefs.SetInt ("Car9Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car10Unlocked")) {
						PlayerPrefs.SetInt ("Car10Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car11Unlocked")) {
						PlayerPrefs.SetInt ("Car11Unlocked", 0);
				}
				if (!PlayerPrefs.HasKey ("Car12Unlocked")) {
						PlayerPrefs.SetInt ("Car12Unlocked", 0);
				}


				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar2")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar2", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar3")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar3", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar4")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar4", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar5")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar5", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar6")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar6", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar7")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar7", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar8")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar8", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar9")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar9", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar10")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar10", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar11")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar11", 0);
				}
				if (!PlayerPrefs.HasKey ("NoOfPartsCollectedForCar12")) {
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar12", 0);
				}

		}

		/// <summary>
		/// Sets each car's engine slot sprite from its UnlockedCarEngineParts flag: 0 or a missing
		/// key (GetInt returns 0) gives the lock sprite, 1 gives the unlock sprite, and any other
		/// value leaves the sprite as it is. The five other Check methods follow the same pattern
		/// with their own key and image array.
		/// </summary>
		public void CheckUnlockedEngineImages ()
		{
				for (int i = 1; i <= 12; i++) {
						// Index i - 1 maps car numbers 1 to 12 onto slots 0 to 11, e.g. car 5
						// reads key UnlockedCarEngineParts5 and slot 4.
						if (PlayerPrefs.GetInt ("UnlockedCarEngineParts" + i) == 0 && CarsEngineBuyedImage [i - 1].gameObject != null) {
								CarsEngineBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = LockImageForCarPart;
						}
						if (PlayerPrefs.GetInt ("UnlockedCarEngineParts" + i) == 1 && CarsEngineBuyedImage [i - 1].gameObject != null) {
								CarsEngineBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = UnlockImageForCarPart;
						}
				}
		}

		/// <summary>
		/// Same scheme as the engine check, using the UnlockedCarExaustParts keys and
		/// CarsExaustBuyedImage.
		/// </summary>
		public void CheckUnlockedExaustImages ()
		{
				for (int i = 1; i <= 12; i++) {
						if (PlayerPrefs.GetInt ("UnlockedCarExaustParts" + i) == 0 && CarsExaustBuyedImage [i - 1].gameObject != null) {
								CarsExaustBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = LockImageForCarPart;
						}
						if (PlayerPrefs.GetInt ("UnlockedCarExaustParts" + i) == 1 && CarsExaustBuyedImage [i - 1].gameObject != null) {
								CarsExaustBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = UnlockImageForCarPart;
						}
				}
		}

		/// <summary>
		/// Same scheme, using the UnlockedCarTyreParts keys and CarsTyreBuyedImage.
		/// </summary>
		public void CheckUnlockedTyreImages ()
		{
				for (int i = 1; i <= 12; i++) {
						if (PlayerPrefs.GetInt ("UnlockedCarTyreParts" + i) == 0 && CarsTyreBuyedImage [i - 1].gameObject != null) {
								CarsTyreBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = LockImageForCarPart;
						}
						if (PlayerPrefs.GetInt ("UnlockedCarTyreParts" + i) == 1 && CarsTyreBuyedImage [i - 1].gameObject != null) {
								CarsTyreBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = UnlockImageForCarPart;
						}
				}
		}

		/// <summary>
		/// Same scheme, using the UnlockedCarBodyParts keys and CarsBodyBuyedImage.
		/// </summary>
		public void CheckUnlockedBodyImages ()
		{
				for (int i = 1; i <= 12; i++) {
						if (PlayerPrefs.GetInt ("UnlockedCarBodyParts" + i) == 0 && CarsBodyBuyedImage [i - 1].gameObject != null) {
								CarsBodyBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = LockImageForCarPart;
						}
						if (PlayerPrefs.GetInt ("UnlockedCarBodyParts" + i) == 1 && CarsBodyBuyedImage [i - 1].gameObject != null) {
								CarsBodyBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = UnlockImageForCarPart;
						}
				}
		}

		/// <summary>
		/// Same scheme, using the UnlockedCarDiskBrakeParts keys and CarsDiskBrakeBuyedImage.
		/// </summary>
		public void CheckUnlockedDiskBrakeImages ()
		{
				for (int i = 1; i <= 12; i++) {
						if (PlayerPrefs.GetInt ("UnlockedCarDiskBrakeParts" + i) == 0 && CarsDiskBrakeBuyedImage [i - 1].gameObject != null) {
								CarsDiskBrakeBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = LockImageForCarPart;
						}
						if (PlayerPrefs.GetInt ("UnlockedCarDiskBrakeParts" + i) == 1 && CarsDiskBrakeBuyedImage [i - 1].gameObject != null) {
								CarsDiskBrakeBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = UnlockImageForCarPart;
						}
				}
		}

		/// <summary>
		/// Same scheme, using the UnlockedCarSuspensionParts keys and CarsSuspensionBuyedImage.
		/// </summary>
		public void CheckUnlockedSuspensionImages ()
		{
				for (int i = 1; i <= 12; i++) {
						if (PlayerPrefs.GetInt ("UnlockedCarSuspensionParts" + i) == 0 && CarsSuspensionBuyedImage [i - 1].gameObject != null) {
								CarsSuspensionBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = LockImageForCarPart;
						}
						if (PlayerPrefs.GetInt ("UnlockedCarSuspensionParts" + i) == 1 && CarsSuspensionBuyedImage [i - 1].gameObject != null) {
								CarsSuspensionBuyedImage [i - 1].gameObject.GetComponent<Image> ().sprite = UnlockImageForCarPart;
						}
				}
		}
    
		/// <summary>
		/// Redraws everything from PlayerPrefs each frame, so a change to any of these keys, from
		/// whatever code, shows on the next frame without a refresh call.
		/// </summary>
		void Update ()
		{
				// Arrow visibility follows position: car 1 hides Prev, cars 2 to 11 show both, and
				// car 12 hides Next; e.g. CurrentCount 7 matches only the middle block.
				if (CurrentCount == 1) {
						NextBtn.gameObject.SetActive (true);
						PrevBtn.gameObject.SetActive (false);
				}
				if (CurrentCount > 1 && CurrentCount < 12) {
						NextBtn.gameObject.SetActive (true);
						PrevBtn.gameObject.SetActive (true);
				}
				if (CurrentCount == 12) {
						NextBtn.gameObject.SetActive (false);
						PrevBtn.gameObject.SetActive (true);
				}

				if (CurrentCount < 6 && CurrentCount > 1) {
						NextBtn.gameObject.SetActive (true);
						PrevBtn.gameObject.SetActive (true);
				}
				// Escape acts like the Back button and switches to the menu after a 0.5 second
				// delay, through Invoke by method name.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Invoke ("BackBtnAction", 0.5f);
				}
				// Missing keys read as 0, so a new player sees 0 in both texts.
				TotalScroreAvailable.text = PlayerPrefs.GetInt ("TotalScore").ToString ();
				MissionCountText.text = PlayerPrefs.GetInt ("UnlockedLevels").ToString ();
				CheckUnlockedEngineImages ();
				CheckUnlockedExaustImages ();
				CheckUnlockedTyreImages ();
				CheckUnlockedBodyImages ();
				CheckUnlockedDiskBrakeImages ();
				CheckUnlockedSuspensionImages ();
				CheckCarLocks ();
		}

		/// <summary>
		/// Writes the Locked/Owned label for the displayed car, then turns collected-part counters
		/// into unlock flags: cars 2 to 4 need 4 parts, cars 5 to 8 need 5, and cars 9 to 12 need
		/// 6.
		/// </summary>
		void CheckCarLocks ()
		{
				for (int i = 1; i <= 12; i++) {
						// The label depends only on CurrentCount, not on i; a flag other than 0 or
						// 1 leaves the previous text.
						if (PlayerPrefs.GetInt ("Car" + CurrentCount + "Unlocked") == 0) {
								CarLockText.text = "Locked";
						}
						if (PlayerPrefs.GetInt ("Car" + CurrentCount + "Unlocked") == 1) {
								CarLockText.text = "Owned";

						}
				}

				// Flags are only ever set to 1 here, never cleared, and they persist in
				// PlayerPrefs. Because the label is written above, a car unlocked in this call
				// shows Owned from the next frame. Example: NoOfPartsCollectedForCar6 at 5 sets
				// Car6Unlocked to 1, while at 4 it does nothing.
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar2") >= 4) {
						PlayerPrefs.SetInt ("Car2Unlocked", 1);
				}
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar3") >= 4) {
						PlayerPrefs.SetInt ("Car3Unlocked", 1);
				}
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar4") >= 4) {
						PlayerPrefs.SetInt ("Car4Unlocked", 1);
				}


				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar5") >= 5) {
						PlayerPrefs.SetInt ("Car5Unlocked", 1);
				}
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar6") >= 5) {
						PlayerPrefs.SetInt ("Car6Unlocked", 1);
				}
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar7") >= 5) {
						PlayerPrefs.SetInt ("Car7Unlocked", 1);
				}
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar8") >= 5) {
						PlayerPrefs.SetInt ("Car8Unlocked", 1);
				}

				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar9") >= 6) {
						PlayerPrefs.SetInt ("Car9Unlocked", 1);
				}
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar10") >= 6) {
						PlayerPrefs.SetInt ("Car10Unlocked", 1);
				}
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar11") >= 6) {
						PlayerPrefs.SetInt ("Car11Unlocked", 1);
				}
				if (PlayerPrefs.GetInt ("NoOfPartsCollectedForCar12") >= 6) {
						PlayerPrefs.SetInt ("Car12Unlocked", 1);
				}
		}
        
  		/// <summary>
  		/// Returns from car selection to the main menu panel; called through Invoke by name from
  		/// Escape and from the Back button.
  		/// </summary>
  		void BackBtnAction ()
		{
				MenuObj.gameObject.SetActive (true);
				CarSelObj.gameObject.SetActive (false);
		}

		/// <summary>
		/// Called by name after the Play delay. With IsFirstInstDone 1 it opens level select, with
		/// 0 it loads level 1 through CallLoading, and with any other value it does nothing.
		/// </summary>
		void playBtnAction ()
		{
				if (PlayerPrefs.GetInt ("IsFirstInstDone") == 1) {
						LevelSelobj.gameObject.SetActive (true);
						CarSelObj.gameObject.SetActive (false);
						// SelectedCar is set to the displayed car only if that car is unlocked.
						if (PlayerPrefs.GetInt ("Car" + CurrentCount + "Unlocked") == 1) {
								PlayerPrefs.SetInt ("SelectedCar", CurrentCount);
						}
						Debug.Log ("SelectedCarNo" + PlayerPrefs.GetInt ("SelectedCar"));
				} else if (PlayerPrefs.GetInt ("IsFirstInstDone") == 0) {
						Invoke ("CallLoading", 0.4f);
				} 
		}

		/// <summary>
		/// Always targets level 1: it stores ClickedLevel 1, so LevelToLoad becomes "Level1", then
		/// switches to the Loading scene, which replaces the current scene.
		/// </summary>
		void CallLoading ()
		{
				PlayerPrefs.SetInt ("ClickedLevel", 1);
				Loading.LevelToLoad = "Level" + PlayerPrefs.GetInt ("ClickedLevel").ToString ();
				Debug.Log ("Level" + PlayerPrefs.GetInt ("ClickedLevel").ToString ());
				Application.LoadLevel ("Loading");
		}

		/// <summary>
		/// Leaves only the level select panel active, hiding the store, menu and car selection
		/// panels.
		/// </summary>
		void SelectLevelBtnAction ()
		{
	
				StoreObj.gameObject.SetActive (false);
				MenuObj.gameObject.SetActive (false);
				LevelSelobj.gameObject.SetActive (true);
				CarSelObj.gameObject.SetActive (false);
		}

		/// <summary>
		/// Leaves only the store panel active, hiding the menu, level select and car selection
		/// panels.
		/// </summary>
		void StoreBtnAction ()
		{
				StoreObj.gameObject.SetActive (true);
				MenuObj.gameObject.SetActive (false);
				LevelSelobj.gameObject.SetActive (false);
				CarSelObj.gameObject.SetActive (false);
		}

		/// <summary>
		/// Single entry point for UI buttons, matched by string. Each branch is a separate if, so a
		/// string runs every branch it equals. Most navigation branches play the button sound at
		/// once and delay the panel switch by 0.5 seconds with Invoke.
		/// </summary>
		public void ButtonActions (string ClickedButton)
		{
				if (ClickedButton == "MenuMoreGames") {
						Debug.Log ("MoreGames");
						Application.OpenURL ("market://search?q=pub:Example Studio");
				}
				if (ClickedButton == "MenuUnlockAllCars") {
						Debug.Log ("MenuUnlockAllCars");
						// Starts an in-app purchase of the seventh SKU in
						// InAppPurchaseManager.allSkus; this method neither waits for nor reads
						// the result.
						GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [6]);
				}
				if (ClickedButton == "SelectLevel") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						Invoke ("SelectLevelBtnAction", 0.5f);
				}
				if (ClickedButton == "Store") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						Invoke ("StoreBtnAction", 0.5f);
				}
				if (ClickedButton == "SelectLevel") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						Invoke ("SelectLevelBtnAction", 0.5f);
			}
			if (ClickedButton == "Store") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						Invoke ("StoreBtnAction", 0.5f);
				}

				if (ClickedButton == "Back") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						Invoke ("BackBtnAction", 0.5f);
				}
				if (ClickedButton == "Play") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						Invoke ("playBtnAction", 0.5f);
				}
		// Customize switches panels at once, with no Invoke delay.
		if (ClickedButton == "Customize") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						Debug.Log ("Customize");
						CustomizeObj.gameObject.SetActive (true);
						CarSelObj.gameObject.SetActive (false);
				}
		if (ClickedButton == "BuyClose") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						Debug.Log ("CloseByPopup");
						BuyPopupObj.gameObject.SetActive (false);

				}




		if (ClickedButton == "Next") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						// Step forward and clamp at 12, so Next on car 12 redraws car 12; Update
						// also hides the Next button there.
						CurrentCount = CurrentCount + 1;
						if (CurrentCount >= 12) {
								CurrentCount = 12;
						}
						for (int i = 0; i < AllPlayerCars.Length; i++) {
								AllPlayerCars [i].gameObject.SetActive (false);
								AllPlayerCarsParts [i].gameObject.SetActive (false);
						}
						AllPlayerCars [CurrentCount - 1].gameObject.SetActive (true);
						AllPlayerCarsParts [CurrentCount - 1].gameObject.SetActive (true);
						// Point CarColorChanger.Inst at the newly shown car's component (null if
						// it has none), so code using CarColorChanger.Inst reaches the car on
						// screen.
						CarColorChanger.Inst = AllPlayerCars [CurrentCount - 1].GetComponent<CarColorChanger> ();
				}
		if (ClickedButton == "Prev") {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						// Step back and clamp at 1, mirroring Next.
						CurrentCount = CurrentCount - 1;
						if (CurrentCount <= 1) {
								CurrentCount = 1;
						}
						for (int i = 0; i < AllPlayerCars.Length; i++) {
								AllPlayerCars [i].gameObject.SetActive (false);
								AllPlayerCarsParts [i].gameObject.SetActive (false);
						}
						AllPlayerCars [CurrentCount - 1].gameObject.SetActive (true);
						AllPlayerCarsParts [CurrentCount - 1].gameObject.SetActive (true);
						CarColorChanger.Inst = AllPlayerCars [CurrentCount - 1].GetComponent<CarColorChanger> ();
				}

		// Part buttons carry the car number in their string, so only the displayed car's buttons
		// match: with CurrentCount 3, "CarEngine3" opens the popup and "CarEngine2" is ignored.
		// The popup opens only when the part flag is 0; for an unlocked part the button only plays
		// the sound.
		if (ClickedButton == "CarEngine" + CurrentCount) {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						if (PlayerPrefs.GetInt ("UnlockedCarEngineParts" + CurrentCount) == 0) {
								BuyPopupObj.gameObject.SetActive (true);
								Debug.Log ("Show Engine Buy Popup For Car" + CurrentCount);
								// ClickedCarpart records which part type is being bought: 1
								// engine, 2 tyre, 3 exhaust, 4 body, 5 disk brake, 6 suspension;
								// the CarParts index is that code minus 1.
								PlayerPrefs.SetInt ("ClickedCarpart", 1);
								// Price and part icon are set only if the popup manager instance
								// exists; otherwise the popup opens without this method setting
								// them.
								if (BuyPopUpManager.Inst) {
										BuyPopUpManager.Inst.Price.text = CarEnginePartsPrices [Inst.CurrentCount - 1].ToString ();
										// Only the matching icon is activated here; this method
										// does not deactivate the other CarParts entries.
										BuyPopUpManager.Inst.CarParts [0].gameObject.SetActive (true);
								}
						}
				}

		if (ClickedButton == "CarTyre" + CurrentCount) {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						if (PlayerPrefs.GetInt ("UnlockedCarTyreParts" + CurrentCount) == 0) {
								BuyPopupObj.gameObject.SetActive (true);
								Debug.Log ("Show Tyre Buy Popup For Car" + CurrentCount);
								// Tyre code 2 selects CarParts index 1 and the CarTyrePartsPrices
								// entry for the displayed car.
								PlayerPrefs.SetInt ("ClickedCarpart", 2);
								if (BuyPopUpManager.Inst) {
										BuyPopUpManager.Inst.Price.text = CarTyrePartsPrices [Inst.CurrentCount - 1].ToString ();
										BuyPopUpManager.Inst.CarParts [1].gameObject.SetActive (true);
								}
					
						}
				}
		if (ClickedButton == "CarExaust" + CurrentCount) {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						if (PlayerPrefs.GetInt ("UnlockedCarExaustParts" + CurrentCount) == 0) {
			
								BuyPopupObj.gameObject.SetActive (true);
								Debug.Log ("Show Exaust Buy Popup For Car" + CurrentCount);
								// Exhaust code 3 selects CarParts index 2 and the
								// CarExaustPartsPrices entry.
								PlayerPrefs.SetInt ("ClickedCarpart", 3);
								if (BuyPopUpManager.Inst) {
										BuyPopUpManager.Inst.Price.text = CarExaustPartsPrices [Inst.CurrentCount - 1].ToString ();
										BuyPopUpManager.Inst.CarParts [2].gameObject.SetActive (true);
								}
						}
				}
		if (ClickedButton == "CarBody" + CurrentCount) {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						if (PlayerPrefs.GetInt ("UnlockedCarBodyParts" + CurrentCount) == 0) {
					
								BuyPopupObj.gameObject.SetActive (true);
								Debug.Log ("Show Body Buy Popup For Car" + CurrentCount);
								// Body code 4 selects CarParts index 3 and the CarBodyPartsPrices
								// entry.
								PlayerPrefs.SetInt ("ClickedCarpart", 4);
								if (BuyPopUpManager.Inst) {
										BuyPopUpManager.Inst.Price.text = CarBodyPartsPrices [Inst.CurrentCount - 1].ToString ();
										BuyPopUpManager.Inst.CarParts [3].gameObject.SetActive (true);
								}
						}
				}
		if (ClickedButton == "CarDiskBrake" + CurrentCount) {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						if (PlayerPrefs.GetInt ("UnlockedCarDiskBrakeParts" + CurrentCount) == 0) {
					
								BuyPopupObj.gameObject.SetActive (true);
								Debug.Log ("Show DiskBrake Buy Popup For Car" + CurrentCount);
								// Disk brake code 5 selects CarParts index 4; its price comes from
								// CarBrakePartsPrices.
								PlayerPrefs.SetInt ("ClickedCarpart", 5);
								if (BuyPopUpManager.Inst) {
										BuyPopUpManager.Inst.Price.text = CarBrakePartsPrices [Inst.CurrentCount - 1].ToString ();
										BuyPopUpManager.Inst.CarParts [4].gameObject.SetActive (true);
								}
						}
				}
		if (ClickedButton == "CarSuspension" + CurrentCount) {
						if (SoundController.Static) {
								SoundController.Static.ButtonSound1Fun ();
						}
						if (PlayerPrefs.GetInt ("UnlockedCarSuspensionParts" + CurrentCount) == 0) {
			
								BuyPopupObj.gameObject.SetActive (true);
								Debug.Log ("Show Suspension Buy Popup For Car" + CurrentCount);
								// Suspension code 6 selects CarParts index 5 and the
								// CarSuspensionPartsPrices entry.
								PlayerPrefs.SetInt ("ClickedCarpart", 6);
								if (BuyPopUpManager.Inst) {
										BuyPopUpManager.Inst.Price.text = CarSuspensionPartsPrices [Inst.CurrentCount - 1].ToString ();
										BuyPopUpManager.Inst.CarParts [5].gameObject.SetActive (true);
								}
						}
				}
		}

		/// <summary>
		/// Hides the buy popup without touching ClickedCarpart or the price and icon set on the
		/// popup.
		/// </summary>
		public void CloseBuyPopup ()
		{
				BuyPopupObj.gameObject.SetActive (false);
		}

		/// <summary>
		/// Resets cars 2 to 12: all six part flags, the collected-parts counter and the car unlock
		/// flag go to 0, while car 1 is left as it is. Update then shows lock sprites, and Locked
		/// for any of those cars, until counters reach their thresholds again.
		/// </summary>
		void LockAllCarParts ()
		{
				for (int i = 2; i <= 12; i++) {
						Debug.Log (i);
						PlayerPrefs.SetInt ("UnlockedCarEngineParts" + i, 0);
						PlayerPrefs.SetInt ("UnlockedCarTyreParts" + i, 0);
						PlayerPrefs.SetInt ("UnlockedCarExaustParts" + i, 0);
						PlayerPrefs.SetInt ("UnlockedCarBodyParts" + i, 0);
						PlayerPrefs.SetInt ("UnlockedCarDiskBrakeParts" + i, 0);
						PlayerPrefs.SetInt ("UnlockedCarSuspensionParts" + i, 0);
			
						PlayerPrefs.SetInt ("NoOfPartsCollectedForCar" + i, 0);
						PlayerPrefs.SetInt ("Car" + i + "Unlocked", 0);
				}
		}


}

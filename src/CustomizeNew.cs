/*
 * Drives a car customisation screen: it shows the colour swatches of the car picked in
 * CarSelManager, marks which swatches are locked, and lets the player switch between four colour
 * categories (body, tyre, glass, drift). All state lives in PlayerPrefs. Keys
 * "UnlockedCar{car}{Part}Colors{n}" hold 1 for unlocked and 0 for locked,
 * "PlayerCar{car}{Part}SelectedColor" holds the chosen swatch, and "WhichModeColorSelected" holds
 * the active category from 1 to 4. ButtonActions dispatches on a button name: navigation buttons
 * switch canvases, category buttons refresh the lock overlays, and "Carcolor{n}" either opens the
 * buy popup or saves the choice and asks CarColorChanger to repaint. On the very first opening, a
 * flag key makes OnEnable run LockAll and SetColorPlayerPrefs once to seed these keys.
 */
using UnityEngine;

using UnityEngine.UI;

public class CustomizeNew : MonoBehaviour
{
  
    /// <summary>
    /// One swatch panel per car, indexed by car number minus one. OnEnable reads child Images 0 to
    /// 11 of the first twelve entries, so each panel needs at least twelve children whose order
    /// matches the swatch numbers 1 to 12.
    /// </summary>
    public GameObject[] Playercarcolors;

    /// <summary>
    /// Lock overlays by swatch position: overlay k-1 covers swatch k. The same overlays serve all
    /// four categories and every car, so they are re-set whenever the category changes or the
    /// screen opens.
    /// </summary>
    public GameObject[] PlayerColorLocks;

    /// <summary>
    /// Filled by OnEnable by index rather than allocated, so each of these twelve arrays must
    /// already have at least twelve slots in the inspector. Their colours are copied into the buy
    /// popup preview for all four categories, not only for body colours.
    /// </summary>
    public Image[] Player1CarBodyColours;
    public Image[] Player2CarBodyColours;
    public Image[] Player3CarBodyColours;
    public Image[] Player4CarBodyColours;
    public Image[] Player5CarBodyColours;
    public Image[] Player6CarBodyColours; 
    public Image[] Player7CarBodyColours;
    public Image[] Player8CarBodyColours;
    public Image[] Player9CarBodyColours;
    public Image[] Player10CarBodyColours;
    public Image[] Player11CarBodyColours;
    public Image[] Player12CarBodyColours;
    /// <summary>
    /// Shown when a locked swatch is clicked; hidden again by CloseBuy or the "BuyClose" button.
    /// </summary>
    public GameObject BuyPopup;

    /// <summary>
    /// Tab sprites indexed like OriginalImges: 0 body, 1 tyre, 2 glass, 3 drift. UnSelectedImage
    /// needs at least as many entries as OriginalImges, because every tab is reset from it by the
    /// same index.
    /// </summary>
    public Sprite[] SelectedImage;
    public Sprite[] UnSelectedImage;
    /// <summary>
    /// Category tab buttons. Only their Image sprite is swapped, to show which category is active.
    /// </summary>
    public GameObject[] OriginalImges;
    /// <summary>
    /// This is set in OnEnable, so it is not available to other scripts before this screen has
    /// first opened.
    /// </summary>
    public static CustomizeNew Inst;
    /// <summary>
    /// OnEnable overwrites any inspector value with 12.
    /// </summary>
    public int TotalColorsForCar;


    /// <summary>
    /// Screen roots. Each navigation helper below enables one of these four and disables the other
    /// three.
    /// </summary>
    public GameObject CarSelCanvas;
    public GameObject CustomizeCanvas;
    public GameObject LevelSelObj;
    public GameObject StoreObj;

    /// <summary>
    /// Refreshed every frame by Update from PlayerPrefs.
    /// </summary>
    public Text TotalScroreAvailable;
    public Text MissionCountText;
    // Runs each time the screen opens, so it shows the car on show at that moment.
    void OnEnable()
    {

        // First-run flag: a missing key becomes 1, the block below then seeds the unlock and
        // selection keys and sets the flag to 2, so later openings skip it. Example: fresh
        // install, key missing, set to 1, LockAll and SetColorPlayerPrefs run, flag becomes 2.
        if (!PlayerPrefs.HasKey("TempForLockAll"))
        {
            PlayerPrefs.SetInt("TempForLockAll", 1);
        }

        if (PlayerPrefs.GetInt("TempForLockAll") == 1)
        {
            // LockAll runs before SetColorPlayerPrefs. The second call only writes keys that are
            // still missing, so the selections LockAll just wrote stay as they are.
            LockAll();
            SetColorPlayerPrefs();
            PlayerPrefs.SetInt("TempForLockAll", 2);
        }
        // Inst is assigned only after the seeding, so during that first-run seeding this instance
        // is not yet reachable through Inst.
        Inst = this;
        // CarSelManager.Inst.CurrentCount is a 1-based car number, so car 1 shows
        // Playercarcolors[0]. CarSelManager must already be initialised when this screen opens.
        for (int i = 0; i < Playercarcolors.Length; i++)
        {
            // All panels are hidden first so that only the current car's panel stays visible.
            // Example: CurrentCount 4 shows Playercarcolors[3].
            Playercarcolors[i].gameObject.SetActive(false);
        }
        Playercarcolors[CarSelManager.Inst.CurrentCount - 1].gameObject.SetActive(true);

        
        TotalColorsForCar = 12;
        // References are rebuilt on every opening. Example: i = 3 stores child 3 of
        // Playercarcolors[4] into Player5CarBodyColours[3]. This assumes Playercarcolors has at
        // least twelve entries, each with at least twelve children carrying an Image.
        for (int i = 0; i < TotalColorsForCar; i++)
        {
            
            Player1CarBodyColours[i] = Playercarcolors[0].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player2CarBodyColours[i] = Playercarcolors[1].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player3CarBodyColours[i] = Playercarcolors[2].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player4CarBodyColours[i] = Playercarcolors[3].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player5CarBodyColours[i] = Playercarcolors[4].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player6CarBodyColours[i] = Playercarcolors[5].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player7CarBodyColours[i] = Playercarcolors[6].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player8CarBodyColours[i] = Playercarcolors[7].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player9CarBodyColours[i] = Playercarcolors[8].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player10CarBodyColours[i] = Playercarcolors[9].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player11CarBodyColours[i] = Playercarcolors[10].gameObject.transform.GetChild(i).GetComponent<Image>();

            Player12CarBodyColours[i] = Playercarcolors[11].gameObject.transform.GetChild(i).GetComponent<Image>();



        }
        // Every tab is first set to its unselected sprite, then tab 0 is highlighted, matching the
        // body mode set just below.
        for (int i = 0; i < OriginalImges.Length; i++)
        {
            OriginalImges[i].gameObject.GetComponent<Image>().sprite = UnSelectedImage[i];
        }
        OriginalImges[0].gameObject.GetComponent<Image>().sprite = SelectedImage[0];
        // Each opening starts on the body tab, so the check below always passes and the body locks
        // are shown first.
        PlayerPrefs.SetInt("WhichModeColorSelected", 1);
        if (PlayerPrefs.GetInt("WhichModeColorSelected") == 1)
        {


            // The loop counter is 1-based to match the keys, and the overlay index is i - 1.
            // Example: car 3, i = 7 reads "UnlockedCar3BodyColors7" and drives
            // PlayerColorLocks[6]. GetInt returns 0 for a missing key, so an unseeded swatch shows
            // as locked. A stored value other than 0 or 1 matches neither branch and leaves the
            // overlay as it was.
            for (int i = 1; i <= PlayerColorLocks.Length; i++)
            {
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i) == 0)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(true);
                }
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i) == 1)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(false);
                }
            }
        }
        // The Unity object truth test skips the sound when no SoundController exists or it has
        // been destroyed.
        if (SoundController.Static)
        {
            SoundController.Static.CarselSoundFun();
        }


        Debug.Log(PlayerPrefs.GetInt("PlayerCar1BodySelectedColor"));
            
    }
    private void Update()
    {
        // Re-read every frame, so the labels follow score or level changes written to PlayerPrefs
        // elsewhere without needing an explicit refresh call.
        TotalScroreAvailable.text = PlayerPrefs.GetInt("TotalScore").ToString();
        MissionCountText.text = PlayerPrefs.GetInt("UnlockedLevels").ToString();
    }
    /// <summary>
    /// Public so a UI button can hide the buy popup directly; it does the same as the "BuyClose"
    /// action without the sound.
    /// </summary>
    public void CloseBuy()
    {
        BuyPopup.gameObject.SetActive(false);
    }



    /// <summary>
    /// Called only by name through Invoke in ButtonActions, so renaming it without changing those
    /// strings silently stops the switch.
    /// </summary>
    void SelectLevelBtnAction()
    {
        CustomizeCanvas.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(true);
        CarSelCanvas.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// This shows the car selection canvas and hides the others.
    /// </summary>
    void SelectCarBtnAction()
    {
        CustomizeCanvas.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(false);
        CarSelCanvas.gameObject.SetActive(true); 
        StoreObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke for the "Store" button; it shows only the store root.
    /// </summary>
    void StoreBtnAction()
    {
        CustomizeCanvas.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(false);
        CarSelCanvas.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(true);
    }
    /// <summary>
    /// Receives the name string set on each UI button. Every check is a separate if rather than
    /// else-if, and names must match exactly, including case. A name that matches nothing does no
    /// work. The navigation buttons delay their canvas switch by 0.5 seconds through Invoke, after
    /// the click sound has started.
    /// </summary>
    public void ButtonActions(string ClickedButton)
    {

        if (ClickedButton == "SelectCar")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            // Invoke takes the method name as a string, so it must stay identical to the method
            // declared above.
            Invoke("SelectCarBtnAction", 0.5f);

        }
        // "Play" and "SelectLevel" lead to the same level selection screen.
        if (ClickedButton == "Play")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke("SelectLevelBtnAction", 0.5f);

        }
        if (ClickedButton == "SelectLevel")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke("SelectLevelBtnAction", 0.5f);

        }
        if (ClickedButton == "Store")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke("StoreBtnAction", 0.5f);

        }
        // Returns to car selection at once, without the Invoke delay, and leaves the level and
        // store roots in whatever state they are in.
        if (ClickedButton == "CustBack")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Debug.Log("CarSlection");
            CarSelCanvas.gameObject.SetActive(true);
            CustomizeCanvas.gameObject.SetActive(false);
        }
        if (ClickedButton == "BuyClose")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            BuyPopup.gameObject.SetActive(false);
        }
        if (ClickedButton == "Body")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            // Mode 1 is stored so that a later "Carcolor{n}" click knows to use the Body key
            // family.
            PlayerPrefs.SetInt("WhichModeColorSelected", 1);
            for (int i = 0; i < OriginalImges.Length; i++)
            {
                OriginalImges[i].gameObject.GetComponent<Image>().sprite = UnSelectedImage[i];
            }
            OriginalImges[0].gameObject.GetComponent<Image>().sprite = SelectedImage[0];



            // The lock refresh uses the same rule as OnEnable, with the body keys for the current
            // car.
            for (int i = 1; i <= PlayerColorLocks.Length; i++)
            {
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i) == 0)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(true);
                }
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i) == 1)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(false);
                }
            }
        }

        // Same steps as "Body" with mode 2, tab 1 and the Tyre key family, so the shared overlays
        // now show tyre locks for the current car.
        if (ClickedButton == "Tyre")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            PlayerPrefs.SetInt("WhichModeColorSelected", 2);
            for (int i = 0; i < OriginalImges.Length; i++)
            {
                OriginalImges[i].gameObject.GetComponent<Image>().sprite = UnSelectedImage[i];
            }
            OriginalImges[1].gameObject.GetComponent<Image>().sprite = SelectedImage[1];


            for (int i = 1; i <= PlayerColorLocks.Length; i++)
            {
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + i) == 0)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + i);

                    PlayerColorLocks[i - 1].gameObject.SetActive(true);
                }
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + i) == 1)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(false);
                }
            }
        }
        // Same steps with mode 3, tab 2 and the Glass key family.
        if (ClickedButton == "Glass")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            PlayerPrefs.SetInt("WhichModeColorSelected", 3);
            for (int i = 0; i < OriginalImges.Length; i++)
            {
                OriginalImges[i].gameObject.GetComponent<Image>().sprite = UnSelectedImage[i];
            }
            OriginalImges[2].gameObject.GetComponent<Image>().sprite = SelectedImage[2];


            for (int i = 1; i <= PlayerColorLocks.Length; i++)
            {
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + i) == 0)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(true);
                }
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + i) == 1)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(false);
                }
            }
        }

        // Same steps with mode 4, tab 3 and the Drift key family.
        if (ClickedButton == "Drift")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            PlayerPrefs.SetInt("WhichModeColorSelected", 4);
            for (int i = 0; i < OriginalImges.Length; i++)
            {
                OriginalImges[i].gameObject.GetComponent<Image>().sprite = UnSelectedImage[i];
            }
            OriginalImges[3].gameObject.GetComponent<Image>().sprite = SelectedImage[3];

            for (int i = 1; i <= PlayerColorLocks.Length; i++)
            {
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + i) == 0)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(true);
                }
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + i) == 1)
                {
                    Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + i);
                    PlayerColorLocks[i - 1].gameObject.SetActive(false);
                }
            }
        }
       





        // Finds which swatch was pressed by matching the name "Carcolor" followed by the number.
        // Example: "Carcolor5" matches when i = 5, so the keys use swatch 5 and the colour arrays
        // use index 4.
        for (int i = 0; i <= PlayerColorLocks.Length; i++)
        {
            if (ClickedButton == "Carcolor" + i)
            {
                if (SoundController.Static)
                {
                    SoundController.Static.ButtonSound1Fun();
                }
                // The stored mode picks the key family. Only one of the four mode blocks can
                // match, because the mode key is read fresh and is not changed inside them.
                if(PlayerPrefs.GetInt("WhichModeColorSelected")==1)
                {
                    Debug.Log("Car" + CarSelManager.Inst.CurrentCount+"bodycolor" + i);
                    Debug.Log(PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i));
                    // A locked swatch opens the popup and records the pending purchase in
                    // PlayerPrefs. BuyingForCarBodyColor holds the category (1 to 4, for every
                    // category despite its name), TempForColorValue holds the swatch number and
                    // TempForWhichCarColor holds the car number.
                    if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i) == 0)
                    {
                        Debug.Log("Locked");
                        BuyPopup.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("BuyingForCarBodyColor", 1);
                        PlayerPrefs.SetInt("TempForColorValue", i);
                        PlayerPrefs.SetInt("TempForWhichCarColor", CarSelManager.Inst.CurrentCount);

                        // The preview colour comes from the current car's swatch array. This
                        // relies on BuyPopupForColors.Inst already being set, and it sets nothing
                        // for a car number outside 1 to 12.
                        if (CarSelManager.Inst.CurrentCount == 1)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player1CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 2)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player2CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 3)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player3CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 4)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player4CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 5)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player5CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 6)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player6CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 7)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player7CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 8)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player8CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 9)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player9CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 10)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player10CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 11)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player11CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 12)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player12CarBodyColours[i - 1].color;
                        }
                    }
                    // The test is > 0, so any positive value counts as unlocked. The locked branch
                    // above never changes this key, so at most one of the two branches runs for a
                    // click.
                    if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + i) > 0)
                    {
                        PlayerPrefs.SetInt("TempForColorValue", i);
                        Debug.Log("Unlocked");
                        // TempForColorValue was set to i on the line before, so the stored
                        // selection equals the clicked swatch number. Example: car 2, swatch 4
                        // unlocked stores 4 in "PlayerCar2BodySelectedColor".
                        PlayerPrefs.SetInt("PlayerCar" + CarSelManager.Inst.CurrentCount+"BodySelectedColor", PlayerPrefs.GetInt("TempForColorValue"));
                        CarColorChanger.Inst.UpdateCarBodyColors();

                    }
                    
                }
                // Tyre mode uses the same popup flow with category 2. The preview still reads the
                // body swatch arrays, because all categories share one swatch panel per car.
                if(PlayerPrefs.GetInt("WhichModeColorSelected")==2)
                {
                    Debug.Log("Car" + CarSelManager.Inst.CurrentCount +"Tyrecolor"+ i);
                    if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + i) == 0)
                    {
                        BuyPopup.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("BuyingForCarBodyColor", 2);
                        PlayerPrefs.SetInt("TempForColorValue", i);
                        PlayerPrefs.SetInt("TempForWhichCarColor", CarSelManager.Inst.CurrentCount);

                        if (CarSelManager.Inst.CurrentCount == 1)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player1CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 2)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player2CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 3)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player3CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 4)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player4CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 5)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player5CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 6)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player6CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 7)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player7CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 8)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player8CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 9)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player9CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 10)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player10CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 11)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player11CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 12)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player12CarBodyColours[i - 1].color;
                        }
                    }
                    // Stores the tyre selection and then calls the same UpdateCarBodyColors used
                    // for body colours.
                    if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + i) > 0)
                    {
                        PlayerPrefs.SetInt("TempForColorValue", i);
                        Debug.Log("Unlocked");
                        PlayerPrefs.SetInt("PlayerCar" + CarSelManager.Inst.CurrentCount + "TyreSelectedColor", PlayerPrefs.GetInt("TempForColorValue"));
                        CarColorChanger.Inst.UpdateCarBodyColors();

                    }
                   
                }
                // Glass mode: category 3 for the pending purchase, or a write to
                // "PlayerCar{car}GlassSelectedColor" when the swatch is unlocked.
                if(PlayerPrefs.GetInt("WhichModeColorSelected")==3)
                {
                    Debug.Log("Car" + CarSelManager.Inst.CurrentCount + "Glasscolor" + i);
                    if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + i) == 0)
                    {
                        BuyPopup.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("BuyingForCarBodyColor", 3);
                        PlayerPrefs.SetInt("TempForColorValue", i);
                        PlayerPrefs.SetInt("TempForWhichCarColor", CarSelManager.Inst.CurrentCount);
                        if (CarSelManager.Inst.CurrentCount == 1)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player1CarBodyColours[i-1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 2)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player2CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 3)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player3CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 4)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player4CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 5)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player5CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 6)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player6CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 7)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player7CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 8)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player8CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 9)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player9CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 10)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player10CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 11)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player11CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 12)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player12CarBodyColours[i - 1].color;
                        }
                    }
                    if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + i) > 0)
                    {
                        PlayerPrefs.SetInt("TempForColorValue", i);
                        Debug.Log("Unlocked");
                        PlayerPrefs.SetInt("PlayerCar" + CarSelManager.Inst.CurrentCount + "GlassSelectedColor", PlayerPrefs.GetInt("TempForColorValue"));
                        CarColorChanger.Inst.UpdateCarBodyColors();

                    }
                }

                // Drift mode: category 4 for the pending purchase, or a write to
                // "PlayerCar{car}DriftSelectedColor" when the swatch is unlocked.
                if (PlayerPrefs.GetInt("WhichModeColorSelected") == 4)
                {
                    Debug.Log("Car" + CarSelManager.Inst.CurrentCount + "Driftcolor" + i);
                    if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + i) == 0)
                    {
                        BuyPopup.gameObject.SetActive(true);
                        PlayerPrefs.SetInt("BuyingForCarBodyColor", 4);
                        PlayerPrefs.SetInt("TempForColorValue", i);
                        PlayerPrefs.SetInt("TempForWhichCarColor", CarSelManager.Inst.CurrentCount);
                        if (CarSelManager.Inst.CurrentCount == 1)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player1CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 2)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player2CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 3)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player3CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 4)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player4CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 5)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player5CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 6)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player6CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 7)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player7CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 8)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player8CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 9)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player9CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 10)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player10CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 11)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player11CarBodyColours[i - 1].color;
                        }
                        if (CarSelManager.Inst.CurrentCount == 12)
                        {
                            BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player12CarBodyColours[i - 1].color;
                        }
                    }
                    if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + i) > 0)
                    {
                        PlayerPrefs.SetInt("TempForColorValue", i);
                        Debug.Log("Unlocked");
                        PlayerPrefs.SetInt("PlayerCar" + CarSelManager.Inst.CurrentCount + "DriftSelectedColor", PlayerPrefs.GetInt("TempForColorValue"));
                        CarColorChanger.Inst.UpdateCarBodyColors();

                    }
                }
            }
        }
       
    }
    void CheckCarColors()
    {
        
    }

    /// <summary>
    /// Seeds the unlock table. Swatch 1 is unlocked in all four categories for cars 1 to 12,
    /// swatches 2 to 12 are written as locked for car numbers 1 to 13, and the body, tyre and glass
    /// selections are set to 1 for the cars the inner loop covers. Keys already present are
    /// overwritten, so calling this again relocks colours that were bought.
    /// </summary>
    void LockAll()
    {
        // Runs before the locking loop, and that loop starts at k = 2, so swatch 1 is never
        // relocked.
        for (int i = 1; i <=12; i++)
        {
            PlayerPrefs.SetInt("UnlockedCar" + i + "BodyColors1", 1);
            PlayerPrefs.SetInt("UnlockedCar" + i + "TyreColors1", 1);
            PlayerPrefs.SetInt("UnlockedCar" + i + "GlassColors1", 1);
            PlayerPrefs.SetInt("UnlockedCar" + i + "DriftColors1", 1);
        }
        // For each swatch number k from 2 to 12, writes 0 under all four parts for car numbers 1
        // to 13, which is 52 keys per k. Example: k = 2 first writes "UnlockedCar1BodyColors2" =
        // 0.
        for (int k = 2; k <= 12; k++)
        {
            Debug.Log("Check");
            PlayerPrefs.SetInt("UnlockedCar" + 1 + "BodyColors" + k, 0);
            
            PlayerPrefs.SetInt("UnlockedCar" + 1 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 1 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 1 + "DriftColors" + k, 0);


            PlayerPrefs.SetInt("UnlockedCar" + 2 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 2 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 2 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 2 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 3 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 3 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 3 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 3 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 4 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 4 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 4 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 4 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 5 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 5 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 5 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 5 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 6 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 6 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 6 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 6 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 7 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 7 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 7 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 7 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 8 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 8 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 8 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 8 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 9 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 9 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 9 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 9 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 10 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 10 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 10 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 10 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 11 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 11 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 11 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 11 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 12 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 12 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 12 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 12 + "DriftColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 13 + "BodyColors" + k, 0);

            PlayerPrefs.SetInt("UnlockedCar" + 13 + "TyreColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 13 + "GlassColors" + k, 0);
            PlayerPrefs.SetInt("UnlockedCar" + 13 + "DriftColors" + k, 0);

            // Sets the body, tyre and glass selections to swatch 1 for cars 1 to 11. This sits
            // inside the k loop, so it repeats on every k with the same values.
            for (int i = 1; i < 12; i++)
            {
                
            
                PlayerPrefs.SetInt("PlayerCar" + i+ "BodySelectedColor", 1);
                PlayerPrefs.SetInt("PlayerCar" + i+ "TyreSelectedColor", 1);
                PlayerPrefs.SetInt("PlayerCar" + i+ "GlassSelectedColor", 1);
            }

            // This needs CarColorChanger.Inst to exist when the screen first opens, so CarColorChanger
            // must initialise before this screen.
            CarColorChanger.Inst.UpdateCarBodyColors();
        }
    }

    /// <summary>
    /// Fills only missing selection keys for cars 1 to 12, so existing choices stay and any car
    /// without one defaults to swatch 1. Drift selection keys are not written here.
    /// </summary>
    void SetColorPlayerPrefs()
    {
        for (int i = 1; i <= 12; i++)
        {
            if (!PlayerPrefs.HasKey("PlayerCar" + i + "BodySelectedColor"))
            {
                PlayerPrefs.SetInt("PlayerCar" + i + "BodySelectedColor", 1);
            }
            if (!PlayerPrefs.HasKey("PlayerCar" + i + "TyreSelectedColor"))
            {
                PlayerPrefs.SetInt("PlayerCar" + i + "TyreSelectedColor", 1);
            }
            if (!PlayerPrefs.HasKey("PlayerCar" + i + "GlassSelectedColor"))
            {
                PlayerPrefs.SetInt("PlayerCar" + i + "GlassSelectedColor", 1);
            }
        }
    }
}

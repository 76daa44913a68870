/*
 * Drives a car-customisation screen that shows which body, tyre, glass and drift colour slots of
 * the selected car are locked, and starts a purchase when a locked slot is clicked. Unlock state
 * lives in PlayerPrefs as integer keys built as "UnlockedCar" + car number + category + "Colors" +
 * slot, where 1 hides the slot's lock overlay and 0 shows it. The car number is read from
 * CarSelManager.Inst.CurrentCount on every check, so each call follows whichever car is selected
 * at that moment. Start seeds defaults and draws the Body tab. UI buttons then call ButtonActions
 * with a string that switches the category tab, closes the buy popup, or names a colour slot. A
 * click on a locked slot records the category, slot and car in PlayerPrefs and tints
 * BuyPopupForColors.Inst.ColorImage with that slot's swatch colour.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All arrays are assigned in the Inspector and are never allocated or resized here, so their
/// lengths, as set in the scene, decide how many slots and tabs the loops visit.
/// </summary>
public class CustomizePage : MonoBehaviour
{
    public GameObject[] PlayerCars;

    /// <summary>
    /// Swatch images for car 1, laid out by slot: element T - 1 holds the colour for slot T. The
    /// colour-click loops take their upper bound from this array's length for every car, so Player2
    /// to Player12 arrays need at least as many entries as this one for any slot that can be
    /// clicked while locked.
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
    /// <summary>
    /// Each PlayerNCarBodyColours array is read only while CurrentCount equals N; a CurrentCount
    /// above 12 matches none of them, and the popup tint is then left unchanged.
    /// </summary>
    public Image[] Player12CarBodyColours;

    /// <summary>
    /// Shown when a locked body-colour slot is clicked and hidden by the "BuyClose" button; no
    /// other code here changes its active state.
    /// </summary>
    public GameObject BuyPopup;

    public Color[] ColorValues;

    /// <summary>
    /// Highlighted tab sprites. Indexes 0 to 3 are used for the Body, Tyre, Glass and Drift tabs in
    /// that order, so this array needs at least four entries.
    /// </summary>
    public Sprite[] SelectedImage;

    /// <summary>
    /// Normal tab sprites, paired with OriginalImges by index: element a goes onto
    /// OriginalImges[a]. It therefore needs at least OriginalImges.Length entries.
    /// </summary>
    public Sprite[] UnSelectedImage;

    /// <summary>
    /// Tab buttons, each of which must carry an Image component. Every tab switch first sets all of
    /// them to UnSelectedImage and then highlights a single index.
    /// </summary>
    public GameObject[] OriginalImges;




    /// <summary>
    /// Lock overlays for car 1. Element b - 1 covers colour slot b. The same overlay objects serve
    /// all four categories, and each tab click rewrites them from that category's keys. Every
    /// overlay loop runs b from 1 to Car1LockImages.Length, so Car1LockImages sets the range
    /// for every car. The other cars' arrays need at least Car1LockImages.Length entries, or
    /// indexing them throws.
    /// </summary>
    public GameObject[] Car1LockImages;
    /// <summary>
    /// Overlays for car 2, indexed like Car1LockImages. Each CarNLockImages array is touched only
    /// while CurrentCount equals N, so the overlays of other cars keep whatever state they last
    /// had.
    /// </summary>
    public GameObject[] Car2LockImages;
    public GameObject[] Car3LockImages;
    public GameObject[] Car4LockImages;
    public GameObject[] Car5LockImages;
    public GameObject[] Car6LockImages;
    public GameObject[] Car7LockImages;
    public GameObject[] Car8LockImages;
    public GameObject[] Car9LockImages;
    public GameObject[] Car10LockImages;
    public GameObject[] Car11LockImages;
    public GameObject[] Car12LockImages;

    public GameObject[] CarsBodyColors;
    public GameObject[] CarsTyreColors;
    public GameObject[] CarsGlassColors;
    public GameObject[] CarsDriftColors;

    // Use this for initialization
    void Start()
    {


        // Marks slot 1 of every category for car 1 as unlocked on each start, so car 1 has at
        // least one usable colour in each tab. No other car gets such a default here.
        PlayerPrefs.SetInt("UnlockedCar1BodyColors1", 1);
        PlayerPrefs.SetInt("UnlockedCar1TyreColors1", 1);
        PlayerPrefs.SetInt("UnlockedCar1GlassColors1", 1);
        PlayerPrefs.SetInt("UnlockedCar1DriftColors1", 1);

        // Resets the pending-purchase category to 0, a value that none of the colour-click
        // branches write. Those branches set it to 1 for body, 2 for tyre, 3 for glass and 4 for
        // drift.
        PlayerPrefs.SetInt("BuyingForCarBodyColor", 0);

        // Must run before the overlay loop below: it writes 0 for car 1 body slots 2 to 12, and
        // the loop then reads those keys. Because Start calls it every time, any unlock of those
        // car 1 body slots stored earlier is overwritten with 0 at this point.
        LockCar1BodyColors();

        // Sets every tab back to its normal sprite and then highlights tab 0, so the page opens on
        // Body. This matches the overlay loop below, which reads BodyColors keys.
        for (int a = 0; a < OriginalImges.Length; a++)
        {
            // GetComponent runs on each tab every time. A tab object without an Image component
            // would make this line throw.
            OriginalImges[a].gameObject.GetComponent<Image>().sprite = UnSelectedImage[a];
        }
        OriginalImges[0].gameObject.GetComponent<Image>().sprite = SelectedImage[0];




        // Refreshes the lock overlays for the selected car's body colours. Example: with
        // CurrentCount 2 and Car1LockImages.Length 12, it reads "UnlockedCar2BodyColors1" to
        // "UnlockedCar2BodyColors12" and sets Car2LockImages[0] to [11] to match.
        for (int b = 1; b <= Car1LockImages.Length; b++)
        {
            // PlayerPrefs.GetInt returns 0 for a key that was never written. A slot with no stored
            // state therefore counts as locked and gets its overlay shown.
            if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + b ) == 0)
            {
		// Logs the key of each locked slot found during startup.
		Debug.Log("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + b );
                // The checks are separate ifs rather than else-ifs, but each compares against a
                // different car number, so at most one car's overlay array is touched. A
                // CurrentCount outside 1 to 12 touches none and leaves every overlay as it was.
                if (CarSelManager.Inst.CurrentCount == 1)
                {
                    Car1LockImages[b - 1].gameObject.SetActive(true);
                }
                if (CarSelManager.Inst.CurrentCount == 2)
                {
                    Car2LockImages[b - 1].gameObject.SetActive(true);
                }

                if (CarSelManager.Inst.CurrentCount == 3)
                {
                    Car3LockImages[b - 1].gameObject.SetActive(true);
                }

                if (CarSelManager.Inst.CurrentCount == 3)
                {

                    Car3LockImages[b - 1].gameObject.SetActive(true);
                }

                if (CarSelManager.Inst.CurrentCount == 4)
                {

                    Car4LockImages[b - 1].gameObject.SetActive(true);
                }
                if (CarSelManager.Inst.CurrentCount == 5)
                {

                    Car5LockImages[b - 1].gameObject.SetActive(true);
                }

                if (CarSelManager.Inst.CurrentCount == 6)
                {

                    Car6LockImages[b - 1].gameObject.SetActive(true);
                }

                if (CarSelManager.Inst.CurrentCount == 7)
                {

                    Car7LockImages[b - 1].gameObject.SetActive(true);
                }
                if (CarSelManager.Inst.CurrentCount == 8)
                {

                    Car8LockImages[b - 1].gameObject.SetActive(true);
                }

                if (CarSelManager.Inst.CurrentCount == 9)
                {

                    Car9LockImages[b - 1].gameObject.SetActive(true);
                }

                if (CarSelManager.Inst.CurrentCount == 10)
                {

                    Car10LockImages[b - 1].gameObject.SetActive(true);
                }
                if (CarSelManager.Inst.CurrentCount == 11)
                {

                    Car11LockImages[b - 1].gameObject.SetActive(true);
                }

                if (CarSelManager.Inst.CurrentCount == 12)
                {

                    Car12LockImages[b - 1].gameObject.SetActive(true);
                }
            }
            // Hides the overlay only for a stored 1. A stored value other than 0 or 1 matches
            // neither test, so that overlay keeps its previous active state.
            if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + b ) == 1)
            {
                if (CarSelManager.Inst.CurrentCount == 1)
                {
                    Car1LockImages[b - 1].gameObject.SetActive(false);
                }
                if (CarSelManager.Inst.CurrentCount == 2)
                {
                    Car2LockImages[b - 1].gameObject.SetActive(false);
                }

                if (CarSelManager.Inst.CurrentCount == 3)
                {
                    Car3LockImages[b - 1].gameObject.SetActive(false);
                }

                if (CarSelManager.Inst.CurrentCount == 3)
                {

                    Car3LockImages[b - 1].gameObject.SetActive(false);
                }

                if (CarSelManager.Inst.CurrentCount == 4)
                {

                    Car4LockImages[b - 1].gameObject.SetActive(false);
                }
                if (CarSelManager.Inst.CurrentCount == 5)
                {

                    Car5LockImages[b - 1].gameObject.SetActive(false);
                }

                if (CarSelManager.Inst.CurrentCount == 6)
                {

                    Car6LockImages[b - 1].gameObject.SetActive(false);
                }

                if (CarSelManager.Inst.CurrentCount == 7)
                {

                    Car7LockImages[b - 1].gameObject.SetActive(false);
                }
                if (CarSelManager.Inst.CurrentCount == 8)
                {

                    Car8LockImages[b - 1].gameObject.SetActive(false);
                }

                if (CarSelManager.Inst.CurrentCount == 9)
                {

                    Car9LockImages[b - 1].gameObject.SetActive(false);
                }

                if (CarSelManager.Inst.CurrentCount == 10)
                {

                    Car10LockImages[b - 1].gameObject.SetActive(false);
                }
                if (CarSelManager.Inst.CurrentCount == 11)
                {

                    Car11LockImages[b - 1].gameObject.SetActive(false);
                }

                if (CarSelManager.Inst.CurrentCount == 12)
                {

                    Car12LockImages[b - 1].gameObject.SetActive(false);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }



    /// <summary>
    /// Single entry point for the page's buttons, dispatched on the exact, case-sensitive string
    /// passed in. The tests are independent ifs, so after a tab or close branch the method still
    /// runs all four colour-slot loops. Those loops act only on strings shaped "Car" + car number +
    /// a category word + slot, which no tab name matches. Tab strings are "Body", "Tyre", "Glass"
    /// and "Drift". The body slot word is lower-case "bodycolor", while the others are "Tyrecolor",
    /// "Glasscolor" and "Driftcolor".
    /// </summary>
    public void ButtonActions(string ClickedButton)
    {
        // Does the same body-tab redraw as Start but skips the car 1 re-locking and the log line.
        // Switching back to Body therefore shows stored unlocks as they are.
        if (ClickedButton == "Body")
        {
            for (int a = 0; a < OriginalImges.Length; a++)
            {
                OriginalImges[a].gameObject.GetComponent<Image>().sprite = UnSelectedImage[a];
            }
            // The reset loop above has to run first, or the tab highlighted before this click
            // would stay highlighted alongside this one.
            OriginalImges[0].gameObject.GetComponent<Image>().sprite = SelectedImage[0];

            // The same overlay objects are rewritten for whichever category was chosen last.
            // Because the keys are built from the car selected now, tapping a tab after the
            // selected car changes redraws the overlays for the new car.
            for (int b = 1; b <= Car1LockImages.Length; b++)
            {
                // A key with no stored value reads as 0 here, the same as in Start, so
                // never-bought slots show their lock.
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + b) == 0)
                {
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        Car1LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        Car2LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        Car3LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {

                        Car3LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {

                        Car4LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 5)
                    {

                        Car5LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {

                        Car6LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {

                        Car7LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 8)
                    {

                        Car8LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {

                        Car9LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {

                        Car10LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 11)
                    {

                        Car11LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {

                        Car12LockImages[b - 1].gameObject.SetActive(true);
                    }
                }
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + b) == 1)
                {
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        Car1LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        Car2LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        Car3LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {

                        Car3LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {

                        Car4LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 5)
                    {

                        Car5LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {

                        Car6LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {

                        Car7LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 8)
                    {

                        Car8LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {

                        Car9LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {

                        Car10LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 11)
                    {

                        Car11LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {

                        Car12LockImages[b - 1].gameObject.SetActive(false);
                    }
                }
            }
        }
        // Tyre tab: highlights tab 1 and draws overlays from "UnlockedCar<n>TyreColors<b>" keys.
        // Example: for car 1 after Start, TyreColors1 is 1, so Car1LockImages[0] is hidden, while
        // tyre slots with no stored 1 show their lock.
        if (ClickedButton == "Tyre")
        {
            for (int a = 0; a < OriginalImges.Length; a++)
            {
                OriginalImges[a].gameObject.GetComponent<Image>().sprite = UnSelectedImage[a];
            }
            // Index 1 in OriginalImges and SelectedImage is the Tyre tab. As in the Body branch,
            // the reset loop before it clears the previous highlight.
            OriginalImges[1].gameObject.GetComponent<Image>().sprite = SelectedImage[1];

            for (int b = 1; b <= Car1LockImages.Length; b++)
            {
                // Key example: with CurrentCount 5 and b = 3, this reads
                // "UnlockedCar5TyreColors3", and a 0 there activates Car5LockImages[2].
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + b ) == 0)
                {
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        Car1LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        Car2LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        Car3LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {

                        Car3LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {

                        Car4LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 5)
                    {

                        Car5LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {

                        Car6LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {

                        Car7LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 8)
                    {

                        Car8LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {

                        Car9LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {

                        Car10LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 11)
                    {

                        Car11LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {

                        Car12LockImages[b - 1].gameObject.SetActive(true);
                    }
                }
                // Only a stored 1 hides the tyre overlay. Any other non-zero value leaves it as
                // the previous tab left it.
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + b ) == 1)
                {
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        Car1LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        Car2LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        Car3LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {

                        Car3LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {

                        Car4LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 5)
                    {

                        Car5LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {

                        Car6LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {

                        Car7LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 8)
                    {

                        Car8LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {

                        Car9LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {

                        Car10LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 11)
                    {

                        Car11LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {

                        Car12LockImages[b - 1].gameObject.SetActive(false);
                    }
                }
            }
        }
        // Glass tab: highlights tab 2 and uses "GlassColors" keys. The overlay range is still
        // Car1LockImages.Length, the same as for the body and tyre tabs.
        if (ClickedButton == "Glass")
        {
            for (int a = 0; a < OriginalImges.Length; a++)
            {
                OriginalImges[a].gameObject.GetComponent<Image>().sprite = UnSelectedImage[a];
            }
            // Tab index 2 is Glass. SelectedImage must hold an entry at this index or the switch
            // throws.
            OriginalImges[2].gameObject.GetComponent<Image>().sprite = SelectedImage[2];

            for (int b = 1; b <= Car1LockImages.Length; b++)
            {
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + b ) == 0)
                {
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        Car1LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        Car2LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        Car3LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {

                        Car3LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {

                        Car4LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 5)
                    {

                        Car5LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {

                        Car6LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {

                        Car7LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 8)
                    {

                        Car8LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {

                        Car9LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {

                        Car10LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 11)
                    {

                        Car11LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {

                        Car12LockImages[b - 1].gameObject.SetActive(true);
                    }
                }
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + b ) == 1)
                {
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        Car1LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        Car2LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        Car3LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {

                        Car3LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {

                        Car4LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 5)
                    {

                        Car5LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {

                        Car6LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {

                        Car7LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 8)
                    {

                        Car8LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {

                        Car9LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {

                        Car10LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 11)
                    {

                        Car11LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {

                        Car12LockImages[b - 1].gameObject.SetActive(false);
                    }
                }
            }
        }
        // Drift tab: highlights tab 3 and uses "DriftColors" keys, with the same show-on-0,
        // hide-on-1 rule as the other tabs.
        if (ClickedButton == "Drift")
        {
            for (int a = 0; a < OriginalImges.Length; a++)
            {
                OriginalImges[a].gameObject.GetComponent<Image>().sprite = UnSelectedImage[a];
            }
            // Tab index 3 is Drift, the highest index any branch uses. This is why SelectedImage
            // and OriginalImges need four entries.
            OriginalImges[3].gameObject.GetComponent<Image>().sprite = SelectedImage[3];

            for (int b = 1; b <= Car1LockImages.Length; b++)
            {
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + b ) == 0)
                {
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        Car1LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        Car2LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        Car3LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {

                        Car3LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {

                        Car4LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 5)
                    {

                        Car5LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {

                        Car6LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {

                        Car7LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 8)
                    {

                        Car8LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {

                        Car9LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {

                        Car10LockImages[b - 1].gameObject.SetActive(true);
                    }
                    if (CarSelManager.Inst.CurrentCount == 11)
                    {

                        Car11LockImages[b - 1].gameObject.SetActive(true);
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {

                        Car12LockImages[b - 1].gameObject.SetActive(true);
                    }
                }
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + b ) == 1)
                {
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        Car1LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        Car2LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        Car3LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {

                        Car3LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {

                        Car4LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 5)
                    {

                        Car5LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {

                        Car6LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {

                        Car7LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 8)
                    {

                        Car8LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {

                        Car9LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {

                        Car10LockImages[b - 1].gameObject.SetActive(false);
                    }
                    if (CarSelManager.Inst.CurrentCount == 11)
                    {

                        Car11LockImages[b - 1].gameObject.SetActive(false);
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {

                        Car12LockImages[b - 1].gameObject.SetActive(false);
                    }
                }
            }
        }


        if (ClickedButton == "Next")
        {

        }
        if (ClickedButton == "Prev")
        {
        }

        // Only hides the popup. The "BuyingForCarBodyColor", "TempForColorValue" and
        // "TempForWhichCarColor" keys written by a slot click keep their values.
        if (ClickedButton == "BuyClose")
        {
            BuyPopup.gameObject.SetActive(false);
        }

        // Tries every slot number T from 0 up to and including Player1CarBodyColours.Length and
        // acts on the one whose generated name equals ClickedButton. The bound comes from car 1's
        // array whichever car is selected.
        for (int T = 0; T <= Player1CarBodyColours.Length; T++)
        {
            // Example: with CurrentCount 3, a button passing "Car3bodycolor5" matches at T = 5.
            // The same string does nothing while car 4 is selected, because the generated prefix
            // is then "Car4".
            if (ClickedButton == "Car" + CarSelManager.Inst.CurrentCount + "bodycolor" + T)
            {
      Debug.Log("Car" + CarSelManager.Inst.CurrentCount + "bodycolor" + T);
                // Only locked slots start a purchase. Clicking a slot whose key holds 1 matches
                // the name but changes nothing in this method.
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "BodyColors" + T) == 0)
                {
                    // Opens the popup, then records the pending purchase as a category code, the
                    // slot and the car in the three PlayerPrefs keys below.
                    BuyPopup.gameObject.SetActive(true);
                    // Category code 1 marks a body-colour purchase. The tyre, glass and drift
                    // loops write 2, 3 and 4 to this same key.
                    PlayerPrefs.SetInt("BuyingForCarBodyColor", 1);
                    // Stores slot T as it appears in the unlock key (counting from 1), not the
                    // array index T - 1.
                    PlayerPrefs.SetInt("TempForColorValue", T);
                    // Stores the car number read at click time alongside the slot, so the three
                    // keys together name one unlock key, for example car 2, slot 4, body:
                    // "UnlockedCar2BodyColors4".
                    PlayerPrefs.SetInt("TempForWhichCarColor", CarSelManager.Inst.CurrentCount);



                    // Copies the swatch colour into the popup preview. Slot T reads element T - 1
                    // of the selected car's array, so "Car2bodycolor3" shows
                    // Player2CarBodyColours[2].color.
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player1CarBodyColours[T - 1].color;
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player2CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player3CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player4CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 5)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player5CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player6CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player7CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 8)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player8CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player9CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player10CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 11)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player11CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player12CarBodyColours[T - 1].color;
                    }
                }
            }
        }

        // Tyre slots use the same matching rule as the body loop, with "Tyrecolor" in the button
        // name and "TyreColors" in the key. The slot range is again taken from
        // Player1CarBodyColours.Length.
        for (int T = 0; T <= Player1CarBodyColours.Length; T++)
        {
            if (ClickedButton == "Car" + CarSelManager.Inst.CurrentCount + "Tyrecolor" + T)
            {
                Debug.Log("Car" + CarSelManager.Inst.CurrentCount + "Tyrecolor" + T);
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "TyreColors" + T) == 0)
                {
                    
                    // Records category 2 together with the slot and car. Unlike the body loop,
                    // this branch does not call SetActive on BuyPopup, so the popup's visibility
                    // stays as it was before the click.
                    PlayerPrefs.SetInt("BuyingForCarBodyColor", 2);
                    PlayerPrefs.SetInt("TempForColorValue", T);
                    PlayerPrefs.SetInt("TempForWhichCarColor", CarSelManager.Inst.CurrentCount);



                    // The preview colour for a tyre slot comes from the same PlayerNCarBodyColours
                    // arrays the body loop uses, at index T - 1. Tyre slot 2 of car 1 therefore
                    // shows Player1CarBodyColours[1].color.
                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player1CarBodyColours[T - 1].color;
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player2CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player3CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player4CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 5)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player5CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player6CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player7CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 8)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player8CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player9CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player10CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 11)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player11CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player12CarBodyColours[T - 1].color;
                    }
                }
            }
        }

        // Glass slots use "Glasscolor" button names, "GlassColors" keys and category 3. As with
        // tyres, BuyPopup is not activated here, and the preview tint comes from the body-colour
        // arrays.
        for (int T = 0; T <= Player1CarBodyColours.Length; T++)
        {
            if (ClickedButton == "Car" + CarSelManager.Inst.CurrentCount + "Glasscolor" + T)
            {
                Debug.Log("Car" + CarSelManager.Inst.CurrentCount + "Glasscolor" + T);
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "GlassColors" + T) == 0)
                {

                    PlayerPrefs.SetInt("BuyingForCarBodyColor", 3);
                    PlayerPrefs.SetInt("TempForColorValue", T);
                    // The car and slot keys are shared by all four categories, so each locked-slot
                    // click overwrites the values left by the previous one, whatever its category.
                    PlayerPrefs.SetInt("TempForWhichCarColor", CarSelManager.Inst.CurrentCount);



                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player1CarBodyColours[T - 1].color;
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player2CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player3CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player4CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 5)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player5CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player6CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player7CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 8)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player8CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player9CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player10CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 11)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player11CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player12CarBodyColours[T - 1].color;
                    }
                }
            }
        }

        // Drift slots use "Driftcolor" button names, "DriftColors" keys and category 4, and are
        // handled the same way as the tyre and glass loops.
        for (int T = 0; T <= Player1CarBodyColours.Length; T++)
        {
            if (ClickedButton == "Car" + CarSelManager.Inst.CurrentCount + "Driftcolor" + T)
            {
                Debug.Log("Car" + CarSelManager.Inst.CurrentCount + "Driftcolor" + T);
                // Car 1 drift slot 1 is stored as 1 by Start, so "Car1Driftcolor1" never reaches
                // the branch below.
                if (PlayerPrefs.GetInt("UnlockedCar" + CarSelManager.Inst.CurrentCount + "DriftColors" + T) == 0)
                {
                    PlayerPrefs.SetInt("BuyingForCarBodyColor", 4);
                    PlayerPrefs.SetInt("TempForColorValue", T);
                    PlayerPrefs.SetInt("TempForWhichCarColor", CarSelManager.Inst.CurrentCount);



                    if (CarSelManager.Inst.CurrentCount == 1)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player1CarBodyColours[T - 1].color;
                    }
                    if (CarSelManager.Inst.CurrentCount == 2)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player2CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 3)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player3CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 4)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player4CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 5)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player5CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 6)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player6CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 7)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player7CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 8)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player8CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 9)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player9CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 10)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player10CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 11)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player11CarBodyColours[T - 1].color;
                    }

                    if (CarSelManager.Inst.CurrentCount == 12)
                    {
                        BuyPopupForColors.Inst.ColorImage.GetComponent<Image>().color = Player12CarBodyColours[T - 1].color;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Writes 0 to "UnlockedCar1BodyColors2" through "UnlockedCar1BodyColors12" and leaves slot 1
    /// and every other car and category untouched. The fixed bound 12 does not follow any array's
    /// length, so body slots above 12 are never reset here.
    /// </summary>
    void LockCar1BodyColors()
    {
        // Starts at 2 so slot 1, which Start sets to 1 just before this call, stays unlocked.
        for (int b = 2; b <= 12; b++)
        {
            PlayerPrefs.SetInt("UnlockedCar1BodyColors" + b, 0);
        }
    }
}

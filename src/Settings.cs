/*
 * Drives the settings panel: it stores the steering mode and the music and sound switches in
 * PlayerPrefs, and it switches between the menu, settings, store, car-select and level-select
 * panels. MenuButtonActions receives a button name from the UI and only writes PlayerPrefs, plays
 * a click, opens a URL or schedules a panel switch. Update then reads those PlayerPrefs every
 * frame and pushes them into the score labels, the RCC steering flags and the on/off icons. Panel
 * switches and the re-arming of the toggle guards run through Invoke with a 0.5 second delay, so
 * each string must match a method name in this class.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    /// <summary>
    /// The five panels this screen switches between; every navigation method except BackBtnAction
    /// sets all five, so only one panel stays active.
    /// </summary>
    public GameObject MenuObj, SettingsObj, StoreObj, CarSelObj, LevelSelObj;
    /// <summary>
    /// These in-memory guards are separate from the saved "MusicBool" and "SoundBool" keys; a
    /// toggle clears its guard and MakeMusicTrue or MakeSoundTrue sets it again 0.5 seconds later,
    /// so clicks in that window are ignored.
    /// </summary>
    public bool SoundBool, MusicBool;
    public GameObject MusicOn, MusicOff, SoundOn, SoundOff;
    /// <summary>
    /// Indicators for SelectedControlType values 1, 2 and 3, in that order; Update keeps exactly
    /// one of them active.
    /// </summary>
    public GameObject Control1, Control2, Control3;
    public Text TotalScroreAvailable;
    public Text MissionCountText;
    RCC_Settings RCCSettingsInstance;

    /// <summary>
    /// Fetches RCC_Settings.Instance on first use and then reuses the cached reference; the fetch
    /// is retried while the cache is still null.
    /// </summary>
    RCC_Settings RCCSettings
    {
        get
        {
            if (RCCSettingsInstance == null)
                RCCSettingsInstance = RCC_Settings.Instance;

            return RCCSettingsInstance;
        }
    }

    void Start()
    {
        // Both guards start open, so the first click on each toggle is accepted.
        SoundBool = true;
        MusicBool = true;

        // On a first run with no saved choice, mode 2 is stored, which Update turns into both
        // accelerometer and steering-wheel steering off.
        if (!PlayerPrefs.HasKey("SelectedControlType"))
        {
            PlayerPrefs.SetInt("SelectedControlType", 2);
        }


        if (SoundController.Static)
        {
            SoundController.Static.CarselSoundFun();
        }

    }

    /// <summary>
    /// Runs every frame and rebuilds the visible state from PlayerPrefs, so a value written by
    /// MenuButtonActions shows up on the next frame; a missing int key reads as 0.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Each Escape press schedules its own delayed call, but repeated calls end in the same
            // panel state.
            Invoke("BackBtnAction", 0.5f);
        }
        TotalScroreAvailable.text = PlayerPrefs.GetInt("TotalScore").ToString();
        MissionCountText.text = PlayerPrefs.GetInt("UnlockedLevels").ToString();

        // Mode 1 turns on accelerometer steering; a stored value outside 1 to 3 matches no branch,
        // so the flags and indicators keep whatever they had.
        if (PlayerPrefs.GetInt("SelectedControlType") == 1)
        {
            RCCSettings.useAccelerometerForSteering = true;
            RCCSettings.useSteeringWheelForSteering = false;
            Control1.gameObject.SetActive(true);
            Control2.gameObject.SetActive(false);
            Control3.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SelectedControlType") == 2)
        {
            RCCSettings.useAccelerometerForSteering = false;
            RCCSettings.useSteeringWheelForSteering = false;
            Control1.gameObject.SetActive(false);
            Control2.gameObject.SetActive(true);
            Control3.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("SelectedControlType") == 3)
        {
            RCCSettings.useAccelerometerForSteering = false;
            RCCSettings.useSteeringWheelForSteering = true;

            Control1.gameObject.SetActive(false);
            Control2.gameObject.SetActive(false);
            Control3.gameObject.SetActive(true);
        }
        // Only the values 1 and 0 change the icons; any other stored value leaves them as they
        // are.
        if (PlayerPrefs.GetInt("SoundBool") == 1)
        {
            SoundOff.gameObject.SetActive(false);
            SoundOn.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("SoundBool") == 0)
        {
            SoundOff.gameObject.SetActive(true);
            SoundOn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("MusicBool") == 1)
        {
            MusicOff.gameObject.SetActive(false);
            MusicOn.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt("MusicBool") == 0)
        {
            MusicOff.gameObject.SetActive(true);
            MusicOn.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Only hides settings and shows the menu; the store, car-select and level-select panels are
    /// left untouched.
    /// </summary>
    void BackBtnAction()
    {
        SettingsObj.gameObject.SetActive(false);
        MenuObj.gameObject.SetActive(true);
    }

    void SelectCarBtnAction()
    {
        SettingsObj.gameObject.SetActive(false);
        MenuObj.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(false);
        CarSelObj.gameObject.SetActive(true);
    }
    void SelectLevelBtnAction()
    {
        SettingsObj.gameObject.SetActive(false);
        MenuObj.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(true);
        CarSelObj.gameObject.SetActive(false);
    }
    void StoreBtnAction()
    {
        SettingsObj.gameObject.SetActive(false);
        MenuObj.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(true);
        LevelSelObj.gameObject.SetActive(false);
        CarSelObj.gameObject.SetActive(false);
    }


    /// <summary>
    /// Compares the name against every case with exact, case-sensitive string equality; an unknown
    /// name does nothing, and several names only play the click and log.
    /// </summary>
    public void MenuButtonActions(string ClickedButton)
    {

        if (ClickedButton == "Control1")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            // Only the preference is written here; Update applies it to RCC_Settings and the
            // indicators on the next frame.
            PlayerPrefs.SetInt("SelectedControlType", 1);
        }
        if (ClickedButton == "Control2")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            PlayerPrefs.SetInt("SelectedControlType", 2);
        }
        if (ClickedButton == "Control3")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            PlayerPrefs.SetInt("SelectedControlType", 3);
        }
        if (ClickedButton == "MusicBtn")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }


            Debug.Log("Music");
            // With the saved value 0 and the guard true, this branch saves 1 and clears the guard,
            // so the following check sees 1 but a false guard and is skipped; without clearing the
            // guard, the second branch would undo the first in the same call.
            if (PlayerPrefs.GetInt("MusicBool") == 0 && MusicBool == true)
            {
                Debug.Log("On");
                SoundController.Static.EnebleSound();
                PlayerPrefs.SetInt("MusicBool", 1);
                MusicBool = false;
                Invoke("MakeMusicTrue", 0.5f);
                // The icons set here last only until the next Update, which sets them again from
                // the saved value.
                MusicOff.gameObject.SetActive(true);
                MusicOn.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("MusicBool") == 1 && MusicBool == true)
            {
                Debug.Log("Off");
                SoundController.Static.DisableSound();
                PlayerPrefs.SetInt("MusicBool", 0);
                MusicBool = false;
                Invoke("MakeMusicTrue", 0.5f);
                MusicOff.gameObject.SetActive(false);
                MusicOn.gameObject.SetActive(true);

            }
        }
        if (ClickedButton == "SoundBtn")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }


            Debug.Log("Sound");
            // Works like the music toggle, guarded by SoundBool, but only the saved value and the
            // icons change; SoundController is not called.
            if (PlayerPrefs.GetInt("SoundBool") == 0 && SoundBool == true)
            {
                Debug.Log("Off");

                PlayerPrefs.SetInt("SoundBool", 1);
                SoundBool = false;
                Invoke("MakeSoundTrue", 0.5f);
                SoundOff.gameObject.SetActive(true);
                SoundOn.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("SoundBool") == 1 && SoundBool == true)
            {
                Debug.Log("On");
                PlayerPrefs.SetInt("SoundBool", 0);
                SoundBool = false;
                Invoke("MakeSoundTrue", 0.5f);
                SoundOff.gameObject.SetActive(false);
                SoundOn.gameObject.SetActive(true);
            }
        }

        if (ClickedButton == "Back")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuMoreGames");
            // The return to the menu runs 0.5 seconds later, as with Escape.
            Invoke("BackBtnAction", 0.5f);
        }

        if (ClickedButton == "MenuMoreGames")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuMoreGames");
            // Opens a store search through a market: URI, which only a device with a store app
            // that handles it can open.
            Application.OpenURL("market://search?q=pub:Example Studio");
        }

        if (ClickedButton == "MenuSelectCar")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            // The panel switch happens 0.5 seconds after the click sound; this button and the next
            // two schedule navigation methods by name.
            Invoke("SelectCarBtnAction", 0.5f);
            Debug.Log("MenuSelectCar");
        }
        if (ClickedButton == "MenuSelectLevel")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Invoke("SelectLevelBtnAction", 0.5f);
            Debug.Log("MenuSelectLevel");
        }
        if (ClickedButton == "MenuCoins")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Invoke("StoreBtnAction", 0.5f);
            Debug.Log("MenuCoins");
        }
        if (ClickedButton == "MenuRate")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuRate");
        }
        if (ClickedButton == "MenuSubscribe")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuSubscribe");
        }
        if (ClickedButton == "MenuFbLike")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuFbLike");
        }
        if (ClickedButton == "MenuUnlockAllCars")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuUnlockAllCars");
        }
        if (ClickedButton == "MenuSettings")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Debug.Log("MenuSettings");
        }


        // The icon buttons only log and play no click sound.
        if (ClickedButton == "Icon1")
        {
            Debug.Log("Icon1");
        }
        if (ClickedButton == "Icon2")
        {
            Debug.Log("Icon2");
        }
        if (ClickedButton == "Icon3")
        {
            Debug.Log("Icon3");
        }
        if (ClickedButton == "Icon4")
        {
            Debug.Log("Icon4");
        }
        // These three open store pages directly, with no click sound and no delay.
        if (ClickedButton == "FeaturedGame")

        {
            Application.OpenURL("market://details?id=com.example.featuredgame");
        }
        if (ClickedButton == "NewGame")
        {
            Application.OpenURL("market://details?id=com.example.newgame");
        }
        if (ClickedButton == "Rate")
        {
            Application.OpenURL("market://details?id=com.example.thisgame");
        }

    }


    /// <summary>
    /// Opens the music toggle again once the 0.5 second delay from a toggle has passed.
    /// </summary>
    void MakeMusicTrue()
    {
        MusicBool = true;
    }
    void MakeSoundTrue()
    {
        SoundBool = true;
    }
}

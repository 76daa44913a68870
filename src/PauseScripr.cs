/*
 * Runs the in-game pause panel. Update reapplies the stored control type and the sound and music
 * flags to the vehicle settings and the toggle icons every frame. MenuButtonActions receives
 * button identifiers and writes those PlayerPrefs keys, resumes play, reloads the scene or returns
 * to the menu. Because Update rebuilds the visible state from PlayerPrefs, a button only needs to
 * store a value and the panel catches up on the next frame. Time.timeScale is global and survives
 * scene loads, so the resume, menu and restart paths each set it back to 1.
 */
using UnityEngine;

public class PauseScripr : MonoBehaviour {

    public GameObject PauseObj;
    public bool SoundBool,MusicBool;
    public GameObject MusicOn, MusicOff, SoundOn, SoundOff,Control1,Control2,Control3;
    public bool TempBool;
    public UnityEngine.UI.Text TotalScroreAvailable;
    public GameObject MapObj;


    private RCC_Settings RCCSettingsInstance;

    /// <summary>
    /// Fetches RCC_Settings.Instance on first use and caches it, since Update reads it every frame.
    /// </summary>
    private RCC_Settings RCCSettings {
        get {
            if (RCCSettingsInstance == null)
                RCCSettingsInstance = RCC_Settings.Instance;

            return RCCSettingsInstance;
        }
    }

    // Use this for initialization
    void Start () {
        // These are the guards used by the toggle handlers. They must start true, or the first
        // click matches neither branch and changes nothing.
        SoundBool = true;
        MusicBool = true;

       

        // The default control type is 2, which turns off both accelerometer and steering-wheel
        // steering.
        if(!PlayerPrefs.HasKey("SelectedControlType"))
        {
            PlayerPrefs.SetInt("SelectedControlType",2);
        }

        TempBool = true;
    }
    void MakeTempTrue()
    {
        TempBool = true;
    }

    // Update is called once per frame
    void Update () {
        TotalScroreAvailable.text = PlayerPrefs.GetInt("TotalScore").ToString();
        // Values 1 to 3 each pick one steering mode in RCC_Settings and show the matching one of
        // Control1 to Control3. Any other stored value leaves the settings and panels as they
        // were.
        if(PlayerPrefs.GetInt("SelectedControlType") == 1)
        {
            RCCSettings.useAccelerometerForSteering = true;
            RCCSettings.useSteeringWheelForSteering = false;
            Control1.gameObject.SetActive(true);
            Control2.gameObject.SetActive(false);
            Control3.gameObject.SetActive(false);
        }
        if(PlayerPrefs.GetInt("SelectedControlType") == 2)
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

        // A missing key reads as 0, so the SoundOff and MusicOff objects stay visible until a
        // toggle first stores 1.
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
    void BackBtnAction()
    {
    }
    public void MenuButtonActions(string ClickedButton)
    {
        // These branches only store the choice. Update applies it on the next frame, and Update
        // keeps running while timeScale is 0.
        if(ClickedButton == "Control1")
        {
            PlayerPrefs.SetInt("SelectedControlType", 1);
        }
        if (ClickedButton == "Control2")
        {
            PlayerPrefs.SetInt("SelectedControlType", 2);
        }
        if (ClickedButton == "Control3")
        {
            PlayerPrefs.SetInt("SelectedControlType", 3);
        }
        if (ClickedButton == "MusicBtn")
        {
            Debug.Log("Music");
            // MusicBool is cleared inside the first branch so the check below fails in the same
            // call. Without it one click would flip the value twice. It is set back at the end of
            // the click, since game time may be stopped here and an Invoke would wait for Resume.
            if (PlayerPrefs.GetInt("MusicBool") == 0 && MusicBool == true)
            {

                Debug.Log("On");
                PlayerPrefs.SetInt("MusicBool", 1);
                MusicBool = false;
                MusicOff.gameObject.SetActive(true);
                MusicOn.gameObject.SetActive(false);

                if (SoundController.Static)
                {
                    SoundController.Static.EnebleSound();
                }
            }



            if (PlayerPrefs.GetInt("MusicBool") == 1 && MusicBool == true)
            {

                Debug.Log("Off");
                if (SoundController.Static)
                {
                    SoundController.Static.DisableSound();
                }
                PlayerPrefs.SetInt("MusicBool", 0);
                MusicBool = false;
                MusicOff.gameObject.SetActive(false);
                MusicOn.gameObject.SetActive(true);

            }
            MusicBool = true;




        }
        if (ClickedButton == "SoundBtn")
        {
            Debug.Log("Sound");
            // Same guard as the music toggle, set back at the end of the click.
            if (PlayerPrefs.GetInt("SoundBool") == 0 && SoundBool == true)
            {

                Debug.Log("Off");
                PlayerPrefs.SetInt("SoundBool", 1);
                SoundBool = false;
                SoundOff.gameObject.SetActive(true);
                SoundOn.gameObject.SetActive(false);

            }



            if (PlayerPrefs.GetInt("SoundBool") == 1 && SoundBool == true)
            {

                Debug.Log("On");
                PlayerPrefs.SetInt("SoundBool", 0);
                SoundBool = false;
                SoundOff.gameObject.SetActive(false);
                SoundOn.gameObject.SetActive(true);
            }
            SoundBool = true;

        }
        // Restores normal time, closes the pause panel and shows MapObj again.
        if (ClickedButton == "Resume")
        {

            Time.timeScale = 1;
            PauseObj.gameObject.SetActive(false);
            MapObj.gameObject.SetActive(true);

        }
        if (ClickedButton == "MoreGames")
        {


            Debug.Log("MenuMoreGames");
            Time.timeScale = 1;
            // Any value other than 1 keeps MenuManager.Start from skipping to car selection, so
            // this path lands on the main menu panel.
            PlayerPrefs.SetInt("IsCameFromLevelComplete", 2);
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            // Static field handed to the Loading scene. It is set before the load call starts.
            Loading.LevelToLoad = "Menu";
            Application.LoadLevel("Loading");

            

            Debug.Log("MenuSelectCar");
        }


        if (ClickedButton == "Restart")
        {

            // Reloads the scene that is open now. timeScale is global, so setting it after the
            // load call still carries into the reloaded scene.
            Application.LoadLevel(Application.loadedLevelName);
            Debug.Log("Restart");
            Time.timeScale = 1;

        }
        

        // The store links open external pages and leave timeScale untouched, so the game stays
        // paused.
        if(ClickedButton == "FeaturedGame")
        {
            Application.OpenURL("market://details?id=com.example.featuredgame");
        }
        if (ClickedButton == "NewGame")
        {
            Application.OpenURL("market://details?id=com.example.newgame");
        }
        if (ClickedButton == "Rate")
        {
            Application.OpenURL("market://details?id=com.example.racinggame");
        }
    }
}

/*
 * Drives the main menu scene. Start prepares the saved score, menu music, sign-in and ads, and may
 * skip straight to car selection. Update redraws the score and mission counters each frame and
 * handles the back key. Button clicks arrive as strings in MenuButtonActions. Navigation hides the
 * menu panel and enables one of the car, level, settings or store panels, usually half a second
 * later through Invoke. Persistent state lives in PlayerPrefs, which the pause screen also writes,
 * so key names here must match those used there.
 */
using UnityEngine;
using Prime31;

public class MenuManager : MonoBehaviour {

    public GameObject CarSelOBj,MenuObj,LevelSelObj,SettingsObj,StoreObj;
    public UnityEngine.UI.Text TotalScroreAvailable,MissionCountText;
    public GameObject MenuObj1 , ExitPageObj;


    // Use this for initialization
    void Start () {
        // Creates the score key at 0 on the first run only; an existing total is left as it is.
        if(!PlayerPrefs.HasKey("TotalScore"))
        {
            PlayerPrefs.SetInt("TotalScore", 0);
        }

        if (SoundController.Static)
        {
            SoundController.Static.PlayMenuSoundFun();
        }
        // Only the value 1 jumps straight to car selection. The pause screen's return path stores
        // 2, which lands on the main panel instead. The key is not cleared here, so the same value
        // applies on every later load of this scene until something rewrites it.
        if(PlayerPrefs.GetInt("IsCameFromLevelComplete") == 1)
        {
            PlayBtnAction();
        }

        // Invoke looks the method up by name and counts scaled game time, so renaming CheckSignIn
        // breaks the call without an error. A timeScale of 0 would also hold it back, which is why
        // the pause screen sets timeScale to 1 before returning here.
        Invoke("CheckSignIn",0.5f);

        if (gameConfigs.mee) {
             gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
             PlusButtonsAPIExample.mee.ShoweButtons();
        }

        if (!UnityEngine.Advertisements.Advertisement.isInitialized) {
            UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }

    }
    void CheckSignIn()
    {
        Debug.Log("CheckSignInn");
        // The flag is written right after the authenticate call whatever its outcome, so sign-in
        // is prompted on the first launch only.
        if (!PlayerPrefs.HasKey("PlayingForFirstTime"))
        {
            PlayGameServices.authenticate();


            PlayerPrefs.SetInt("PlayingForFirstTime", 1);
        }
    }
    // Update is called once per frame
    void Update ()
    {
	    // The Android back button also raises Escape. On the main panel it swaps the menu for the
	    // exit page; the other panels take their own back step.
	    if(Input.GetKeyDown(KeyCode.Escape) && MenuObj1.gameObject.activeInHierarchy)
        {
            MenuObj1.gameObject.SetActive(false);
            ExitPageObj.gameObject.SetActive(true);
        }

        // Both labels are rewritten every frame from PlayerPrefs, so values saved by other panels
        // show up without any refresh call. A missing UnlockedLevels key reads as 0.
        TotalScroreAvailable.text = PlayerPrefs.GetInt("TotalScore").ToString();
        MissionCountText.text = PlayerPrefs.GetInt("UnlockedLevels").ToString();

	}
    /// <summary>
    /// Each panel switch hides MenuObj and enables one target panel. The callers reach these
    /// methods through Invoke strings, so their names must stay in step with those calls.
    /// </summary>
    void PlayBtnAction()
    {
        MenuObj.gameObject.SetActive(false);
        CarSelOBj.gameObject.SetActive(true);
    }
    void SettingsBtnAction()
    {
        MenuObj.gameObject.SetActive(false);
        SettingsObj.gameObject.SetActive(true);
    }
    void LevelBtnAction()
    {
        MenuObj.gameObject.SetActive(false);
        LevelSelObj.gameObject.SetActive(true);
    }
    void StoreBtnAction()
    {
        MenuObj.gameObject.SetActive(false);
        StoreObj.gameObject.SetActive(true);
    }
    /// <summary>
    /// Called from UI buttons with an identifier string. Each branch is a separate if, so an
    /// unknown string does nothing and a match runs only its own block. Branches that change panel
    /// hide the extra buttons at once and delay the panel switch by 0.5 seconds of scaled time.
    /// </summary>
    public void MenuButtonActions(string ClickedButton)
    {
        if (ClickedButton == "MenuPlay")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

            Invoke("PlayBtnAction", 0.5f);

            Debug.Log("MenuPlay");
            PlusButtonsAPIExample.mee.HideButtons();
        }
        if (ClickedButton == "MenuAchievements")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Debug.Log("MenuAchievements");
            GSConfig.ShowAchievements();
        }
        if (ClickedButton == "MenuLeaderBoard")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Debug.Log("MenuLeaderBoard");
            GSConfig.ShowLeaderBoard();
        }
        if (ClickedButton == "MenuMoreGames")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Debug.Log("MenuMoreGames");
             Application.OpenURL("market://search?q=pub:Sample Studio");  
         
        }
        // Same route as MenuPlay, but without the click sound.
        if (ClickedButton == "MenuSelectCar")
        {
            Invoke("PlayBtnAction", 0.5f);
            
            Debug.Log("MenuSelectCar");
            PlusButtonsAPIExample.mee.HideButtons();
        }
        if (ClickedButton == "MenuSelectLevel")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke("LevelBtnAction", 0.5f);

            Debug.Log("MenuSelectLevel");
            PlusButtonsAPIExample.mee.HideButtons();
        }
        if (ClickedButton == "MenuCoins")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Debug.Log("MenuCoins");
            Invoke("StoreBtnAction",0.5f);
            PlusButtonsAPIExample.mee.HideButtons();
        }
        if (ClickedButton == "MenuRate")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Debug.Log("MenuRate");
            PlusButtonsAPIExample.mee.HideButtons();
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

            Invoke("SettingsBtnAction", 0.5f);
            Debug.Log("MenuSettings");
            PlusButtonsAPIExample.mee.HideButtons();
        }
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
    }
}

/*
 * Drives the level-complete screen. Start adds the level score to the total, unlocks the next
 * level, submits the total to the leaderboard and schedules the achievement and gameConfigs calls.
 * It reads LevelNum and TempLevelScore, which GameManager.CallRewardPage writes, along with
 * ClickedLevel and UnlockedLevels. Update keeps the labels in step with PlayerPrefs. Next and
 * Replay wait 0.5 s, then set Loading.LevelToLoad before loading the Loading scene; the menu
 * buttons first store an IsCameFromLevelComplete value.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;
using UnityEngine.Advertisements;

public class LevelComplete : MonoBehaviour {
    /// <summary>
    /// Subject and text of the Android share intent that the MenuFbLike button sends.
    /// </summary>
    static string subject = "Impossible Car Racing Game 17";
    static string body = "https://play.google.com/store/apps/details?id=com.example.thisgame";
    public Text TotalScore;
    public Text LevelScore;
    public Text LevelNum;
    public Text TotalScroreAvailable;
    public Text MissionCountText;
    public GameObject TrainBtn;
    public GameObject LevelsBtn;
    public GameObject RetryBtn;
    public GameObject ShareBtn;
    public GameObject NextBtn;
    void Start()
    {
        // Each Start adds TempLevelScore once, for example 1000 + 300 = 1300. Loading this scene
        // again adds it again.
        PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore")) + (PlayerPrefs.GetInt("TempLevelScore")));
        LevelNum.text = "Level" + PlayerPrefs.GetInt("LevelNum").ToString();
        LevelScore.text = PlayerPrefs.GetInt("TempLevelScore").ToString();
        TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();
        // Only finishing the newest unlocked level unlocks another. ClickedLevel 5 with
        // UnlockedLevels 5 gives 6, while replaying level 3 leaves the count at 5.
        if (PlayerPrefs.GetInt("ClickedLevel") == PlayerPrefs.GetInt("UnlockedLevels"))
        {
            PlayerPrefs.SetInt("UnlockedLevels", PlayerPrefs.GetInt("UnlockedLevels") + 1);
        }
        // Capped at 36, the same count as the LevelTemp keys that GameManager creates.
        if (PlayerPrefs.GetInt("UnlockedLevels") >= 36)
        {
            PlayerPrefs.SetInt("UnlockedLevels", 36);
        }
        if (SoundController.Static)
        {
            SoundController.Static.LevelCompleteSoundFun();
        }
        // Marks arrival from this screen. NextBtnAction and the menu buttons later overwrite it
        // with 0, 1, 2 or 3.
        PlayerPrefs.SetInt("IsCameFromLevelComplete", 1);
        // Submits the running total, not the level score, to the leaderboard
        // GSConfig.LeaderBoardID.
        PlayGameServices.submitScore(GSConfig.LeaderBoardID, PlayerPrefs.GetInt("TotalScore"));
        Invoke("CheckAch",1);
        Invoke("ShowAd", 0.5f);
        // Runs after the unlock and the cap, so on the first completion UnlockedLevels ends at 2
        // whatever the increment gave.
        if (PlayerPrefs.GetInt("IsFirstInstDone") == 0)
        {
            PlayerPrefs.SetInt("IsFirstInstDone", 1);
            PlayerPrefs.SetInt("UnlockedLevels", 2);
        }
    }
    /// <summary>
    /// Runs the gameConfigs actions for LEVELCOMPLETE_page half a second after Start, when the
    /// instance exists.
    /// </summary>
    void ShowAd()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
        }
    }
    /// <summary>
    /// Runs one second after Start, which is after the score has been submitted.
    /// </summary>
    void CheckAch()
    {
        GSConfig.CheckAchievments();
    }
    /// <summary>
    /// Labels are refreshed every frame, so a rewarded-video bonus to TotalScore shows at once.
    /// </summary>
    void Update () {

        TotalScroreAvailable.text = PlayerPrefs.GetInt("TotalScore").ToString();
        MissionCountText.text = PlayerPrefs.GetInt("UnlockedLevels").ToString();
        LevelScore.text = PlayerPrefs.GetInt("TempLevelScore").ToString();
        TotalScore.text = PlayerPrefs.GetInt("TotalScore").ToString();

	    // Escape acts like the Next button, 0.5 s later.
	    if (Input.GetKeyDown(KeyCode.Escape))
        {
            Invoke("NextBtnAction", 0.5f);
        }
    }
    /// <summary>
    /// Loads "Level" plus "UnlockedLevels" through Loading, or the menu when the newest unlocked
    /// level falls outside the ranges below (1, 13, 25 and above 30).
    /// </summary>
    void NextBtnAction()
    {
        // Example: with UnlockedLevels at 7, ClickedLevel becomes 7 and LevelToLoad becomes
        // "Level7".
        if (PlayerPrefs.GetInt("UnlockedLevels") > 1 && PlayerPrefs.GetInt("UnlockedLevels") <= 12)
        {
            PlayerPrefs.SetInt("ClickedLevel", PlayerPrefs.GetInt("UnlockedLevels"));
            Loading.LevelToLoad = "Level" + PlayerPrefs.GetInt("UnlockedLevels").ToString();
            Application.LoadLevel("Loading");
        }
        else if (PlayerPrefs.GetInt("UnlockedLevels") > 13 && PlayerPrefs.GetInt("UnlockedLevels") <= 24)
        {
            PlayerPrefs.SetInt("ClickedLevel", PlayerPrefs.GetInt("UnlockedLevels"));
            Loading.LevelToLoad = "Level" + PlayerPrefs.GetInt("UnlockedLevels").ToString();
            Application.LoadLevel("Loading");
        }
        else if (PlayerPrefs.GetInt("UnlockedLevels") > 25 && PlayerPrefs.GetInt("UnlockedLevels") <= 30)
        {
            PlayerPrefs.SetInt("ClickedLevel", PlayerPrefs.GetInt("UnlockedLevels"));
            Loading.LevelToLoad = "Level" + PlayerPrefs.GetInt("UnlockedLevels").ToString();
            Application.LoadLevel("Loading");
        }
        else
        {
            // Clears the value that Start set to 1 before going to Menu.
            PlayerPrefs.SetInt("IsCameFromLevelComplete", 0);
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Loading.LevelToLoad = "Menu";
            Application.LoadLevel("Loading");
            Debug.Log("MenuSelectCar");
            return;
        }
        // The level branches above end here and load the highest unlocked level once more.
        PlayerPrefs.SetInt("ClickedLevel", PlayerPrefs.GetInt("UnlockedLevels"));
        Loading.LevelToLoad = "Level" + PlayerPrefs.GetInt("UnlockedLevels").ToString();
        Application.LoadLevel("Loading");
    }
    /// <summary>
    /// Reloads the level that was just played, through the Loading scene.
    /// </summary>
    void ReplayBtnAction()
    {
        Loading.LevelToLoad = "Level" + PlayerPrefs.GetInt("ClickedLevel").ToString();
        Application.LoadLevel("Loading");
    }
    public void MenuButtonActions(string ClickedButton)
    {
        // Next and Replay start the button sound, then wait 0.5 s before loading.
        if (ClickedButton == "Next")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke("NextBtnAction", 0.5f);
            Debug.Log("Next");
        }
        if (ClickedButton == "Replay")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke("ReplayBtnAction", 0.5f);
            Debug.Log("Replay");

        }
        // This button only plays the sound; the rewarded video is shown by VideoBtn.
        if (ClickedButton == "Video")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Debug.Log("Replay");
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
        // The three menu buttons differ only in the IsCameFromLevelComplete value (1, 2 or 3)
        // stored before Menu loads.
        if (ClickedButton == "MenuSelectCar")
        {
            PlayerPrefs.SetInt("IsCameFromLevelComplete", 1);
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Loading.LevelToLoad = "Menu";
            Application.LoadLevel("Loading");
            Debug.Log("MenuSelectCar");
        }
        if (ClickedButton == "MenuSelectLevel")
        {
            PlayerPrefs.SetInt("IsCameFromLevelComplete", 2);
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Loading.LevelToLoad = "Menu";
            Application.LoadLevel("Loading");
            Debug.Log("MenuSelectCar");
        }
        if (ClickedButton == "MenuCoins")
        {
            PlayerPrefs.SetInt("IsCameFromLevelComplete", 3);
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Loading.LevelToLoad = "Menu";
            Application.LoadLevel("Loading");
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
            // Builds an Android ACTION_SEND intent of type text/plain that carries subject and
            // body, then starts it from Unity's current activity so the system offers apps to
            // share the text. These calls work only in the Android player.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

            AndroidJavaClass jClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jObject = jClass.GetStatic<AndroidJavaObject>("currentActivity");
            jObject.Call("startActivity", intentObject);
            print("facebook Invite button clicked on level complete page");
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
        if (ClickedButton == "VideoBtn")
        {
            // When the rewarded video is ready, a Finished result adds TempLevelScore to
            // TotalScore once more, so 1300 becomes 1600 for a 300-point level. Skipped or failed
            // results add nothing.
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Advertisement.Show("rewardedVideo", new ShowOptions
                {
                    resultCallback = result =>
                    {
                        Debug.Log("UnityAdsss=" + result);
                        if (result.ToString() == "Finished")
                        {
                            PlayerPrefs.SetInt("TotalScore", (PlayerPrefs.GetInt("TotalScore")) + (PlayerPrefs.GetInt("TempLevelScore")));
                        }
                    }
                });
            }
            else
            {
                // Otherwise a toast asks the player to wait, and nothing is retried.
                if (gameConfigs.mee)
                {
                    gameConfigs.mee.jarToast("Video is getting ready, please wait");
                }
            }
        }
        // These three buttons open the same external links as the exit page.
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
}

/*
 * Runs the level-failed screen. On start it plays the fail sound, stores IsCameFromLevelComplete
 * as 1 and, half a second later, calls gameConfigs.mee. Each frame it shows the saved TotalScore
 * and UnlockedLevels and maps Escape to the delayed Next action. MenuButtonActions takes a button
 * name from the UI and, depending on the button, plays the click sound, opens a store page, starts
 * an Android share, or sets Loading.LevelToLoad and switches to the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class LevelFail : MonoBehaviour
{
	public Text TotalScroreAvailable;
	public Text MissionCountText;
	void Start()
	{

        if (SoundController.Static)
        {
            SoundController.Static.LevelfailSoundFun();
        }
        // Value 1 tells MenuInst to open the car selection panel when the Menu scene starts.
        PlayerPrefs.SetInt("IsCameFromLevelComplete", 1);
        // Invoke finds ShowAd by its name string, so renaming the method silently stops the call.
        Invoke("ShowAd", 0.5f);
	}

    void ShowAd()
    {
        if (gameConfigs.mee)
        {
			
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page ,2);
		
        }

    }
	void Update()
	{
		// Both labels are re-read from PlayerPrefs every frame, so they follow any change made
		// while this screen is open.
		TotalScroreAvailable.text = (PlayerPrefs.GetInt ("TotalScore")).ToString ();
		MissionCountText.text = (PlayerPrefs.GetInt ("UnlockedLevels")).ToString ();


		// Escape, which Unity also reports for the Android back key, takes the Next path with the
		// same 0.5 s delay and so ends on the Menu scene.
		if (Input.GetKeyDown (KeyCode.Escape)) {
            Invoke("NextBtnAction", 0.5f);
		}

	}
	void NextBtnAction()
	{
		// Loading.LevelToLoad must be set before the Loading scene is loaded, because that scene's
		// Start reads the static to decide what to load next.
		PlayerPrefs.SetInt ("IsCameFromLevelComplete", 1);
		Loading.LevelToLoad = "Menu";
        Application.LoadLevel("Loading");
	}
	void ReplayBtnAction()
	{

        // Rebuilds the failed level's scene name from ClickedLevel, which LevelSelection stores
        // when a level is picked; e.g. ClickedLevel 7 loads the scene Level7 through Loading.
        Loading.LevelToLoad = "Level" + (PlayerPrefs.GetInt("ClickedLevel")).ToString();
        Application.LoadLevel("Loading");
	}
	public void MenuButtonActions(string ClickedButton)
	{
        // Each button name is checked by its own if statement, so only the branch whose string
        // matches acts and an unknown name does nothing.
        if (ClickedButton == "Next")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
            Invoke("NextBtnAction", 0.5f);
            Debug.Log("Next");
        }
        
		if(ClickedButton =="Replay")
		{
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			Invoke ("ReplayBtnAction", 0.5f);
			Debug.Log ("Replay");
		}
        if (ClickedButton == "Video")
        {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }


            Debug.Log("Replay");
        }
        if(ClickedButton=="MenuMoreGames")
		{
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			Debug.Log ("MenuMoreGames");
            Application.OpenURL("market://search?q=pub:Sample Studio");
        }
        // MenuSelectCar, MenuSelectLevel and MenuCoins each load Menu through Loading and differ
        // only in the IsCameFromLevelComplete value they store, 1, 2 or 3, which MenuInst maps to
        // the car selection, level selection and store panels.
        if (ClickedButton == "MenuSelectCar")
        {
			PlayerPrefs.SetInt ("IsCameFromLevelComplete", 1);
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
			PlayerPrefs.SetInt ("IsCameFromLevelComplete", 2);
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }
			Loading.LevelToLoad = "Menu";
            Application.LoadLevel("Loading");
            Debug.Log("MenuSelectLevel");
        }
        if (ClickedButton == "MenuCoins")
        {
			PlayerPrefs.SetInt ("IsCameFromLevelComplete", 3);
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

			Debug.Log ("MenuRate");
		}
		if(ClickedButton =="MenuSubscribe")
		{
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			Debug.Log ("MenuSubscribe");
		}
		if(ClickedButton =="MenuFbLike")
		{
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }


            Debug.Log("MenuFbLike");
            // Builds an Android ACTION_SEND intent of type text/plain carrying the static subject
            // and body strings, then starts it from Unity's current activity so the system offers
            // apps to share with; these JNI calls need the Android player to run.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);

            print("facebook Invite button clicked on level complete page");
        }
		if(ClickedButton =="MenuUnlockAllCars")
		{
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			Debug.Log ("MenuUnlockAllCars");
		}
		if(ClickedButton =="MenuSettings")
		{
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			Debug.Log ("MenuSettings");
		}



		if (ClickedButton == "Icon1") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			Debug.Log ("Icon1");
		}
		if (ClickedButton == "Icon2") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			Debug.Log ("Icon2");
		}
		if (ClickedButton == "Icon3") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }

			Debug.Log ("Icon3");
		}
		if (ClickedButton == "Icon4") {
            if (SoundController.Static)
            {
                SoundController.Static.ButtonSound1Fun();
            }


            Debug.Log("Icon4");
        }

        // FeaturedGame, NewGame and Rate open fixed store detail pages directly and, unlike the
        // other buttons, play no click sound.
        if(ClickedButton=="FeaturedGame")
		{
            Application.OpenURL("market://details?id=com.Train.SimulutorFunGames");
        }

		if(ClickedButton=="NewGame")
		{
            Application.OpenURL("market://details?id=com.Euro.Train.DriverFastGame");
        }

		if(ClickedButton=="Rate")
		{
            Application.OpenURL("market://details?id=com.Impossible.CarRacingDriftingGames3D");
        }

	}
    
	static string subject = "Impossible Car Racing Game 17";
	static string body = "https://play.google.com/store/apps/details?id=com.Impossible.CarRacingDriftingGames3D";
}

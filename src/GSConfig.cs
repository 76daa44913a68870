/*
 * Stores the Play Games leaderboard and achievement IDs and a per-object collection count array
 * that persists between sessions, and wraps Prime31 Play Game Services calls. On Start the static
 * collection array is loaded from PlayerPrefsX under "objCollectedCount", or the default array is
 * written there when nothing is stored. CheckAchievments turns the saved "UnlockedLevels" count
 * into achievement unlocks. The Show methods open the requested Play Games view when signed in;
 * otherwise they set a matching GameConfigs2015 flag and start authentication.
 * SaveMyDataSavedGames packs the best distance, coins and gems into a snapshot.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour
{
    public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
    public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
    public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
    public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
    public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
    public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
    public static string ACH_6 = "YOUR_ACHIEVEMENT_ID_6";
    public static string ACH_7 = "YOUR_ACHIEVEMENT_ID_7";
    public static string ACH_8 = "YOUR_ACHIEVEMENT_ID_8";

    public static string[] Ach_all = {
    };




    public static bool isSignG = false;

    /// <summary>
    /// Holds 18 zeros until Start replaces it with the stored array, whose length then comes from
    /// storage rather than from this initializer.
    /// </summary>
    public static int[] objCollectList = new int[18];

    public static int[] UnlockAchievementLevel = new int[] { 5, 10, 20, 40, 50, 75, 90, 101, 125, 150 };
    public static int[] UnlockAchievementPowerups = new int[] { 50, 75, 50, 5, 75 };
    public static int[] UnlockAchievementUseBoosters = new int[] { 1, 3, 4, 1, 4 };

    static GSConfig obj;
    void Awake()
    {
        // The static field keeps the most recent instance to run Awake.
        obj = this;
    }
    void Start()
    {
        Debug.Log("------- GSCOnfig start::" + objCollectList.Length);
        print("------- GSCOnfig start 11::" + objCollectList.Length);
        // An empty stored array counts as no data, so the 18 zeros are saved in its place.
        if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0)
        {
            Debug.Log("--GSConfig already have data");
            objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
        }
        else
        {
            Debug.Log("--GSConfig don't have data");
            PlayerPrefsX.SetIntArray("objCollectedCount", objCollectList);
        }


        print("------- GSCOnfig start 22::" + objCollectList.Length);
    }

    public static void CheckAchievments()
    {
        // Nothing is unlocked unless gameConfigs.ForMobile is set.
        if (gameConfigs.ForMobile)
        {
            // The thresholds add up: with UnlockedLevels at 10, ACH_1, ACH_2 and ACH_3 unlock (2,
            // 5, 9), but ACH_4 does not (13). Every qualifying unlock is requested again on each
            // call.
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 2)
            {

                Prime31.PlayGameServices.unlockAchievement(ACH_1, true);
            }

            if (PlayerPrefs.GetInt("UnlockedLevels") >= 5)
            {


                Prime31.PlayGameServices.unlockAchievement(ACH_2, true);
            }


            if (PlayerPrefs.GetInt("UnlockedLevels") >= 9)
            {

                Prime31.PlayGameServices.unlockAchievement(ACH_3, true);
            }


            if (PlayerPrefs.GetInt("UnlockedLevels") >= 13)
            {

                Prime31.PlayGameServices.unlockAchievement(ACH_4, true);
            }

            if (PlayerPrefs.GetInt("UnlockedLevels") >= 18)
            {

                Prime31.PlayGameServices.unlockAchievement(ACH_5, true);
            }


            if (PlayerPrefs.GetInt("UnlockedLevels") >= 22)
            {

                Prime31.PlayGameServices.unlockAchievement(ACH_6, true);
            }

            if (PlayerPrefs.GetInt("UnlockedLevels") >= 28)
            {

                Prime31.PlayGameServices.unlockAchievement(ACH_7, true);
            }


            if (PlayerPrefs.GetInt("UnlockedLevels") >= 35)
            {

                Prime31.PlayGameServices.unlockAchievement(ACH_8, true);
            }
        }

    }


    void Update()
    {
    }


    void OnDisable()
    {

    }
    void authenticationSucceededEvent(string param)
    {
        // Records a successful Play Games sign-in for other code to read.
        isSignG = true;
    }
    void HandleAuthenticationFailedEvent(string param)
    {
        Debug.Log("Sign in failed GPG");
        isSignG = false;
    }

    public static void ShowAchievements()
    {
        if (Prime31.PlayGameServices.isSignedIn())
        {
            // Clears any pending show-on-sign-in request before showing directly.
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            Prime31.PlayGameServices.showAchievements();
        }
        else
        {
            GameConfigs2015.ShowAchievementsOnSignIn = true;
            // Only starts sign-in; the achievements list is not opened here.
            Prime31.PlayGameServices.authenticate();
        }
    }

    public static void ShowLeaderBoard()
    {
        if (Prime31.PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
            Prime31.PlayGameServices.showLeaderboard(LeaderBoardID);
        }
        else
        {
            GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
            Prime31.PlayGameServices.authenticate();
        }

    }



    public static void checkResqueAndBlockersAchievements()
    {
    }

    public static void ShowSavedGames()
    {
        if (Prime31.PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowSavedGamessOnSignIn = false;
            // Lists up to 5 snapshots, then requests the one stored under "trainsimSavedKey".
            Prime31.PlayGameServices.showSnapshotList(5, "Saved Game Progress..", false, false);
            Prime31.PlayGameServices.loadSnapshot("trainsimSavedKey");
        }
        else
        {
            GameConfigs2015.ShowSavedGamessOnSignIn = true;
            Prime31.PlayGameServices.authenticate();
        }
    }
    public static void SaveMyDataSavedGames()
    {
        // Missing keys default to 1. For example, bestDistance 120, totalCoins 40 and totalGems 3
        // give "120_40_3".
        string DataSave = PlayerPrefs.GetInt("bestDistance", 1) + "_" + PlayerPrefs.GetInt("totalCoins", 1) + "_" + PlayerPrefs.GetInt("totalGems", 1);
        byte[] gameData = System.Text.Encoding.UTF8.GetBytes(DataSave);
        // Uses the same key that ShowSavedGames loads. If copies conflict, the most recently
        // modified one is kept.
        Prime31.PlayGameServices.saveSnapshot("trainsimSavedKey", true, gameData, PlayerPrefs.GetInt("bestDistance", 1) + " Best Distance, " + PlayerPrefs.GetInt("totalCoins", 1) + " Coins, " + PlayerPrefs.GetInt("totalGems", 1) + " Total Gems", Prime31.GPGSnapshotConflictPolicy.MOST_RECENTLY_MODIFIED);
    }
}

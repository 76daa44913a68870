// Stand-in for the publisher's ad kit (gameConfigs, GameConfigs2015, PlusButtonsAPIExample): no ads
// or promotion buttons are shown; each call logs what it was asked.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public static string MENU_page = "MENU_page";
    public static string INGAME_page = "INGAME_page";
    public static string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";
    /// <summary>The prefs key that marks the no-ads purchase.</summary>
    public static string NoAdsDone = "NoAdsDone";
    public static bool ForMobile = true;

    void Awake()
    {
        mee = this;
        DontDestroyOnLoad(gameObject);
    }

    public void runActions(string page, int count) { Debug.Log("gameConfigs.runActions " + page + " " + count); }
    public void jarToast(string text) { Debug.Log("gameConfigs.jarToast " + text); }
}

public static class GameConfigs2015
{
    public static bool ShowAchievementsOnSignIn;
    public static bool ShowLeaderBoardsOnSignIn;
    public static bool ShowSavedGamessOnSignIn;
}

public class PlusButtonsAPIExample : MonoBehaviour
{
    public static PlusButtonsAPIExample mee;

    void Awake()
    {
        mee = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShoweButtons() { Debug.Log("PlusButtonsAPIExample.ShoweButtons"); }
    public void HideButtons() { Debug.Log("PlusButtonsAPIExample.HideButtons"); }
}

/*
 * Runs one race scene. A countdown ticking once a second gives control to the player car, and also
 * to the AI cars in one-versus-one and infection modes. After that, Update checks each mode whose
 * flag is set and ends the level. The countdown sets StartGame, which lets displayTime run;
 * displayTime writes revtime, the seconds left that the time-out checks read. This class reads
 * LevelCompleteChecker but never sets it, and it sets LevelFailChecker on a loss. A win goes
 * through CallRewardPage and a loss through CallLevelFailPage 2.5 s later. The player car comes
 * from InstCar, whose Awake runs before this Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Mode flags set in the inspector. Update runs the block for each flag that is true, so more
    /// than one can be active at once.
    /// </summary>
    public bool IsDriftingLevel;
    public bool IsTimeLevel;
    public bool IsOneVersOneLevel;
    public bool IsInfectionMode;
    public Text PresentDriftPoint;
    public Text TotalDroftPoints;
    /// <summary>
    /// Drift points needed to win in drift and time modes, compared with
    /// RCC_CarControllerV3.Inst.PresentDriftingpoints.
    /// </summary>
    public int TargetDriftingPoints;
    public GameObject PlayerCar;
    public Text PresentTimeLeftText;
    public Text AddedTimeText;
    /// <summary>
    /// Seconds left, equal to time_to_complete minus MyTime. Only displayTime writes it, so it
    /// stays 0 until the first displayTime call; the out-of-time checks compare it with 1.
    /// </summary>
    public float revtime;
    /// <summary>
    /// Time limit in seconds, set in the inspector.
    /// </summary>
    public float time_to_complete;
    /// <summary>
    /// Whole minutes and seconds of revtime as shown on PresentTimeLeftText.
    /// </summary>
    public float displaySeconds;
    public float displayMinutes;
    /// <summary>
    /// Race seconds, grown by Time.deltaTime each frame while LevelCompleteChecker is 0.
    /// </summary>
    public float MyTime;
    /// <summary>
    /// Static handle to the manager, assigned in Start.
    /// </summary>
    public static GameManager Inst;
    /// <summary>
    /// False until the fourth countdown tick. It gates displayTime and the time-out checks.
    /// </summary>
    public bool StartGame;
    //StartCOuntDown
    public GameObject OneObj;
    public GameObject TwoObj;
    public GameObject ThreeObj;
    public GameObject GoObj;
    public GameObject BlackLightImageObj;
    /// <summary>
    /// Number of countdown ticks so far; CallCountDown acts on the values 1 to 5.
    /// </summary>
    public int CountForStart;
    //Infection/One Vs One
    public GameObject[] AiVehicles;
    public int TotalLapsForOneVersOneLevel;
    //Level Complete/Fail
    public GameObject LevelCompleteObj;
    /// <summary>
    /// Latch so the race-order result in one-versus-one and infection modes fires only once. Update
    /// clears it on the first result.
    /// </summary>
    public bool LevelCompleteTempBool;
    public GameObject WellDoneObj;
    public GameObject RewardObj;
    public GameObject LevelsObj;
    public GameObject CamForPlayer;
    public GameObject BetterLuckObj;
    public Text LevelFailText;
    /// <summary>
    /// Scene name with its first five characters dropped, used as the level number.
    /// </summary>
    public string Levelname;
    public GameObject PauseObj;
    public GameObject MapObj;
    /// <summary>
    /// Latch so CallRewardPage does its work only on its first call.
    /// </summary>
    public bool RewardTempBool;
    /// <summary>
    /// Set at Go. Before that, Escape does not open the pause panel.
    /// </summary>
    public bool CanClickPause;
    /// <summary>
    /// Set 0.5 s after Go. Before that, a click does not close the Level1 instruction object.
    /// </summary>
    public bool CanDisableInst;
    public GameObject InstObj;
	/// <summary>
	/// Second condition for the Escape pause. It is set true in Start and by both MakeTempTrue
	/// methods.
	/// </summary>
	public bool TempBoolForPause;
    void Start()
    {
        CanClickPause = false;
        CanDisableInst = false;
        Inst = this;
        revtime = 0;
        StartGame = false;
        //Count for Staring
        CountForStart = 0;
        // Ticks at 0, 1, 2, 3 and 4 seconds. They show 3, 2, 1 and Go, and the fifth tick hides
        // the images and cancels the repeat.
        InvokeRepeating("CallCountDown", 0f, 1f);
        // The car already exists here, because every Awake in a scene runs before any Start,
        // including the InstCar.Awake that creates or activates it.
        PlayerCar = InstCar.Inst.TempTrainObj.gameObject;
        // The car stays frozen until CallCountDown reaches Go.
        PlayerCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
        LevelCompleteTempBool = true;
        // For the scene "Level12" this gives "12". CallRewardPage parses it with int.Parse and
        // uses it in the LevelTemp key, so the scene name must be "Level" followed by a number.
        Levelname = Application.loadedLevelName.Substring(5);
        RewardTempBool = true;
        // Creates LevelTemp1 to LevelTemp36 when missing. A value of 0 means the level's first-win
        // reward has not been shown yet; 1 means it has.
        for (int i = 1; i <= 36; i++)
        {
            if (!PlayerPrefs.HasKey("LevelTemp" + i))
            {
                PlayerPrefs.SetInt("LevelTemp" + i, 0);
            }
        }

        // The sound and gameConfigs calls run only when their static instances exist.
        if (SoundController.Static)
        {
            SoundController.Static.PlayAreaSoundFun();
        }
        
            if (gameConfigs.mee)
            {
                gameConfigs.mee.runActions(gameConfigs.INGAME_page, 2);
            }
        TempBoolForPause = true;
    }
    /// <summary>
    /// Allows the Escape pause again and freezes game time.
    /// </summary>
    void MakeTempTrue()
    {
        TempBoolForPause = true;
		Time.timeScale = 0;
    }
    /// <summary>
    /// Allows the Escape pause again and sets game time back to normal speed.
    /// </summary>
    void MakeTempTrue1()
    {
        TempBoolForPause = true;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Public loss path: shows the fail message, then loads the LevelFail scene after 2.5 s.
    /// </summary>
    public void CallLevelText()
    {
        if (BetterLuckObj)
        {
            BetterLuckObj.gameObject.SetActive(true);
        }
        LevelFailText.text = "you are eliminate";
        Invoke("CallLevelFailPage", 2.5f);
    }
    void CallCountDown()
    {
        CountForStart = CountForStart + 1; 
        if (CountForStart == 1)
        {
            // Each number stays visible once shown. All four are hidden together on tick 5, one
            // second after Go.
            ThreeObj.gameObject.SetActive(true);
        }
        if (CountForStart == 2)
        {
            TwoObj.gameObject.SetActive(true);
        }
        if (CountForStart == 3)
        {
            OneObj.gameObject.SetActive(true);
        }
        if (CountForStart == 4)
        {
            GoObj.gameObject.SetActive(true);
            StartGame = true;
            // The race time counts from Go, not from the countdown.
            MyTime = 0;
            // In the other modes the AI cars stay frozen.
            if (IsOneVersOneLevel)
            {
                for (int a = 0; a < AiVehicles.Length; a++)
                {
                    AiVehicles[a].gameObject.GetComponent<RCC_CarControllerV3>().canControl = true;
                }
            }
            if (IsInfectionMode)
            {
                for (int a = 0; a < AiVehicles.Length; a++)
                {
                    AiVehicles[a].gameObject.GetComponent<RCC_CarControllerV3>().canControl = true;
                }
            }
            //Player can control
            PlayerCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = true;
            //Can click Pause button
			CanClickPause = true;
            // Because of this delay, clicks in the first half second after Go leave the
            // instruction object showing.
            Invoke("MakeCanDisableInstTrue", 0.5f);
            // The instruction object is shown only in the Level1 scene.
            if (Application.loadedLevelName == "Level1")
            {
                if (InstObj)
                {
                    InstObj.gameObject.SetActive(true);
                }
            }
        }
        if (CountForStart == 5)
        {
            ThreeObj.gameObject.SetActive(false);
            TwoObj.gameObject.SetActive(false);
            OneObj.gameObject.SetActive(false);
            GoObj.gameObject.SetActive(false);
            BlackLightImageObj.gameObject.SetActive(false);
            CancelInvoke("CallCountDown");
        }
    }
    void MakeCanDisableInstTrue()
    {
        CanDisableInst = true;
    }
    /// <summary>
    /// Turns the sound off before switching to the LevelFail scene.
    /// </summary>
    void CallLevelFailPage()
    {
        SoundController.Static.DisableSound();
        Application.LoadLevel("LevelFail");
    }
    void Update()
    {
        
        // On Level1, the first click after the delay hides the instruction object and runs the
        // gameConfigs actions for LEVELCOMPLETE_page.
        if (Input.GetMouseButtonDown(0))
        {
            if (CanDisableInst)
            {
                if (Application.loadedLevelName == "Level1")
                {
                    if (InstObj.gameObject.activeInHierarchy)
                    {
                        InstObj.gameObject.SetActive(false);
                        if (gameConfigs.mee)
                        {
                            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
                        }
                    }
                }
            }
        } 
        // Searched by name every frame until found. While it is still missing, Escape only freezes
        // time.
        if (PauseObj == null)
        {
            PauseObj = GameObject.Find("PauseCanvas");
        }
        // Needs the countdown to have finished and TempBoolForPause to be set. MapObj is hidden
        // while paused.
        if (Input.GetKeyDown(KeyCode.Escape) && CanClickPause
		    && TempBoolForPause)
        {
            if (PauseObj)
            {
                PauseObj.gameObject.SetActive(true);
                MapObj.gameObject.SetActive(false);
            }
			
            // Stops game time as the Pause button does; Resume sets it back.
            Time.timeScale = 0;
        }
        // Drift mode. The player loses when revtime drops to 1 s or below before the flag turns 1.
        // Once the flag is 1, the player wins with enough drift points and loses with too few.
        if (IsDriftingLevel)
        {
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 0)
            {
                MyTime += Time.deltaTime;
            }
        
            // displayTime runs before the time-out check below, so revtime is current. With the
            // two swapped, revtime's starting value of 0 would fail the level on the first
            // StartGame frame.
            if (StartGame)
            {
                if (PlayerPrefs.GetInt("LevelFailChecker") == 0)
                {
                    displayTime();
                }
            }
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 0)
            {
                // Example: with time_to_complete at 60, the level fails once MyTime reaches 59,
                // because revtime is then 1 or less.
                if (revtime <= 1f)
                {
                    if (StartGame)
                    {
                        Debug.Log("CallLevelFail");
                        PlayerCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
                        // Stops further displayTime calls.
                        PlayerPrefs.SetInt("LevelFailChecker", 1);
                        if (BetterLuckObj)
                        {
                            BetterLuckObj.gameObject.SetActive(true);
                        }
                        LevelFailText.text = "out of time";
                        Invoke("CallLevelFailPage", 2.5f);
                    }

                }
            }
            // Total drift points are rounded for display, so 1234.6 shows as 1235.
            TotalDroftPoints.text = Mathf.RoundToInt(RCC_CarControllerV3.Inst.PresentDriftingpoints).ToString();
            // The "+points" label is shown only while the car is drifting.
            if (RCC_CarControllerV3.Inst.TempIsDrifting)
            {
                if (PresentDriftPoint)
                {
                    PresentDriftPoint.gameObject.SetActive(true);
                    PresentDriftPoint.text = "+" + Mathf.RoundToInt(RCC_CarControllerV3.Inst.TempDriftingPoints).ToString();
                }
            }
            if (!RCC_CarControllerV3.Inst.TempIsDrifting)
            {
                if (PresentDriftPoint)
                {
                    PresentDriftPoint.gameObject.SetActive(false);
                }
            }
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 1)
            {
                if (RCC_CarControllerV3.Inst.PresentDriftingpoints >= TargetDriftingPoints)
                {
                    Debug.Log("CallLevelComplete");
                    PlayerCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
                    if (WellDoneObj)
                    {
                        WellDoneObj.gameObject.SetActive(true);
                    }
                    Invoke("CallRewardPage", 2.5f);
                }
                else if (PlayerPrefs.GetInt("LevelCompleteChecker") == 1 && (RCC_CarControllerV3.Inst.PresentDriftingpoints < TargetDriftingPoints))
                {
                    Debug.Log("CallLevelFail");
                    PlayerPrefs.SetInt("LevelFailChecker", 1);
                    if (BetterLuckObj)
                    {
                        BetterLuckObj.gameObject.SetActive(true);
                    }
                    LevelFailText.text = "better luck next time";
                    Invoke("CallLevelFailPage", 2.5f);
                }
            }
        }
        // Time mode works like drift mode, except that a win also needs revtime of at least 1 when
        // the flag turns 1. With less than 1 left, neither the win branch nor the loss branch
        // runs.
        if (IsTimeLevel)
        {
            if (StartGame)
            {
                if (PlayerPrefs.GetInt("LevelFailChecker") == 0)
                {
                    displayTime();
                }
            }
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 0)
            {
                if (revtime <= 1f)
                {
                    if (StartGame)
                    {
                        Debug.Log("CallLevelFail");
                        PlayerCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
                        PlayerPrefs.SetInt("LevelFailChecker", 1);
                        if (BetterLuckObj)
                        {
                            BetterLuckObj.gameObject.SetActive(true);
                        }
                        LevelFailText.text = "out of time";
                        Invoke("CallLevelFailPage", 2.5f);
                    }

                }
            }
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 0)
            {
                MyTime += Time.deltaTime;
            }
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 1)
            {
                if (revtime >= 1f)
                {
                    if (RCC_CarControllerV3.Inst.PresentDriftingpoints >= TargetDriftingPoints)
                    {
                        Debug.Log("CallLevelComplete");
                        PlayerCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
                        if (WellDoneObj)
                        {
                            WellDoneObj.gameObject.SetActive(true);
                        }
                        Invoke("CallRewardPage", 2.5f);
                    }
                    else
                    {
                        Debug.Log("CallLevelFail");
                        PlayerPrefs.SetInt("LevelFailChecker", 1);
                        if (BetterLuckObj)
                        {
                            BetterLuckObj.gameObject.SetActive(true);
                        }
                        LevelFailText.text = "better luck next time";
                        Invoke("CallLevelFailPage", 2.5f);
                    }
                }
            }
        }
        // One-versus-one mode. Once the flag is 1, the player's place in RaceManager.Inst.carOrder
        // decides the result: first wins and second loses. The clock is only displayed; no
        // time-out ends the race in this mode.
        if (IsOneVersOneLevel)
        {
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 0)
            {
                MyTime += Time.deltaTime;
            }
            if (StartGame)
            {
                if (PlayerPrefs.GetInt("LevelFailChecker") == 0)
                {
                    displayTime();
                }
            }
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 1)
            {
                // Player control is cut every frame while the flag is 1.
                PlayerCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
                if (RaceManager.Inst.carOrder[0].gameObject.tag == "Player")
                {
                    // The latch makes the win fire once, even though this block runs every frame.
                    if (LevelCompleteTempBool)
                    {
                        Debug.Log("Firsttttt");
                        LevelCompleteTempBool = false;
                        if (WellDoneObj)
                        {
                            WellDoneObj.gameObject.SetActive(true);
                        }
                        Invoke("CallRewardPage", 2.5f);
                    }
                }

                else if (RaceManager.Inst.carOrder[1].gameObject.tag == "Player")
                {
                    if (LevelCompleteTempBool)
                    {
                        Debug.Log("Second");
                        if (BetterLuckObj)
                        {
                            BetterLuckObj.gameObject.SetActive(true);
                        }
                        LevelFailText.text = "you finished second";
                        Invoke("CallLevelFailPage", 2.5f);
                        LevelCompleteTempBool = false;
                    }
                }
            }
        }
        // Gives the same race-order result as one-versus-one, but cuts control after the result
        // check.
        if (IsInfectionMode)
        {
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 1)
            {
                if (RaceManager.Inst.carOrder[0].gameObject.tag == "Player")
                {
                    if (LevelCompleteTempBool)
                    {
                        Debug.Log("Firsttttt");
                        LevelCompleteTempBool = false;
                        if (WellDoneObj)
                        {
                            WellDoneObj.gameObject.SetActive(true);
                        }
                        Invoke("CallRewardPage", 2.5f);
                    }
                }

                else if (RaceManager.Inst.carOrder[1].gameObject.tag == "Player")
                {
                    if (LevelCompleteTempBool)
                    {
                        Debug.Log("Second");
                        if (BetterLuckObj)
                        {
                            BetterLuckObj.gameObject.SetActive(true);
                        }
                        LevelFailText.text = "you finished second";
                        Invoke("CallLevelFailPage", 2.5f);
                        LevelCompleteTempBool = false;
                    }
                }
                PlayerCar.gameObject.GetComponent<RCC_CarControllerV3>().canControl = false;
            }
            if (PlayerPrefs.GetInt("LevelCompleteChecker") == 0)
            {
                MyTime += Time.deltaTime;
            }
            if (StartGame)
            {
                if (PlayerPrefs.GetInt("LevelFailChecker") == 0)
                {
                    displayTime();
                }
            }
        }

    }
    /// <summary>
    /// Example: time_to_complete 95 and MyTime 10.4 give revtime 84.6, which rounds to 85 and shows
    /// as 01:25. A negative revtime shows its absolute parts, so -3.4 rounds to -3 and shows 00:03.
    /// </summary>
    void displayTime()
    {
        PresentTimeLeftText.enabled = true;
        revtime = time_to_complete - MyTime;
        displaySeconds = System.Math.Abs(Mathf.RoundToInt(revtime) % 60);
        displayMinutes = System.Math.Abs(Mathf.RoundToInt(revtime) / 60);
        PresentTimeLeftText.text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
    }
    /// <summary>
    /// The Pause button opens the same panel and freezes time like Escape, but skips the
    /// CanClickPause and TempBoolForPause checks.
    /// </summary>
    public void ButtonActions(string ClickedButton)
    {
        if (ClickedButton == "Pause")
        {
            Debug.Log("Pase The Game");
            if (PauseObj)
            {
                PauseObj.gameObject.SetActive(true);
                MapObj.gameObject.SetActive(false);
            }
            Time.timeScale = 0;
        }

    }
    /// <summary>
    /// Does its work only once because of RewardTempBool. If the level's reward was already given,
    /// it loads LevelComplete; otherwise it shows RewardObj and marks the level, so the next win
    /// skips the panel.
    /// </summary>
    void CallRewardPage()
    {
        if (RewardTempBool)
        {
            Debug.Log("OpenRewardPage");
            CamForPlayer.gameObject.SetActive(false);
            LevelsObj.gameObject.SetActive(false);
            // LevelComplete.Start reads LevelNum and TempLevelScore.
            PlayerPrefs.SetInt("LevelNum", int.Parse(Levelname));
            // The level's score is its drift points, as TotalDroftPoints shows them.
            PlayerPrefs.SetInt("TempLevelScore", Mathf.RoundToInt(RCC_CarControllerV3.Inst.PresentDriftingpoints));
            // The check for 1 comes before the key is set to 1, so a first win shows the reward
            // panel instead of loading LevelComplete in the same call.
            if (PlayerPrefs.GetInt("LevelTemp" + Levelname) == 1)
            {
                Application.LoadLevel("LevelComplete");
            }
            if (PlayerPrefs.GetInt("LevelTemp" + Levelname) == 0)
            {
                RewardObj.gameObject.SetActive(true);
                PlayerPrefs.SetInt("LevelTemp" + Levelname, 1);
            }
            RewardTempBool = false;
        }

    }
}

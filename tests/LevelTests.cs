// Jobs 5 and 8 to 14: level selection, race start, the four race modes, wrong way and pause.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelSelectionOpensUnlockedModesAndLevelsOnly()
    {
        ToMenu();
        // Winter and Rainy are locked at the start, so clicking them leaves mode selection open
        // and their level lists hidden.
        Play("click MenuManager MenuSelectLevel", "wait 1", "click LevelSelection Winter", "click LevelSelection Rainy", "wait 1");
        Assert.True(On("ModeSelObj"));
        Assert.False(On("WinterLevels"));
        Assert.False(On("RainyLevels"));
        Play("click LevelSelection Summer", "wait 1");
        Assert.True(On("SummerLevels"));
        Assert.True(On("SummerPage1"));
        // Only level 1 is unlocked on a fresh launch.
        Assert.False(On("LevelLock1"));
        Assert.True(On("LevelLock2"));
        Play("click LevelSelection Next");
        Assert.True(On("SummerPage2"));
        // Clicking a locked level keeps the Menu scene, while level 1 goes through Loading into
        // Level1.
        Play("click LevelSelection Prev", "click LevelSelection Level2", "wait 1");
        Assert.Equal("Menu", Scene);
        Play("click LevelSelection Level1", "wait 1");
        Assert.Equal("Loading", Scene);
        Assert.Equal("Level1", Loading.LevelToLoad);
        WaitFor("Level1");
    }

    [Fact]
    public void ModesOpenOnThePageOfTheNewestUnlockedLevel()
    {
        ToMenu();
        Play("click MenuManager MenuCoins", "wait 1");
        // Pack5 unlocks all 36 levels, so each mode opens on the page holding its newest unlocked
        // level: page 2 in all three, with the Prev button shown.
        BuyPaid("Pack5");
        Play("click StoreManager MenuSelectLevel", "wait 1", "click LevelSelection Rainy", "wait 1");
        Assert.True(On("RainyPage2"));
        Assert.False(On("LevelLock36"));
        Play("click LevelSelection LevelsBack", "wait 1", "click LevelSelection Winter", "wait 1");
        Assert.True(On("WinterPage2"));
        Assert.True(On("LevelPrevBtn"));
        Play("click LevelSelection LevelsBack", "wait 1", "click LevelSelection Summer", "wait 1");
        Assert.True(On("SummerPage2"));
        Assert.True(On("LevelPrevBtn"));
        // Continue loads the newest unlocked level, Level36.
        Play("click LevelSelection Continue", "wait 1");
        Assert.Equal("Level36", Loading.LevelToLoad);
    }

    [Fact]
    public void RaceStartsAfterTheCountdownWithTheSavedColours()
    {
        ToCarSelection();
        // Colour 3 is bought on the default Body tab before the race, so the race car shows Body3.
        Play("click CarSelManager Customize", "wait 0.1", "click CustomizeNew Carcolor3", "click BuyPopupForColors Buy");
        Play("click CustomizeNew SelectCar", "wait 1", "click CarSelManager Play");
        WaitFor("Level1");
        Play("wait 0.1");
        // 0.1 s after load, the countdown shows Three, and entering a checkpoint is refused
        // because the car can't move.
        Assert.True(On("Three"));
        Assert.Contains("Car1: Body3 Glass1 Tyre1 Tyre1 Tyre1 Tyre1", Play("show"));
        Assert.Contains("the car can't move", Play("enter CheckPoint1"));
        // CombineMeshes must appear exactly once in the log since launch.
        Assert.Single(Regex.Matches(Log, "CombineMeshes"));
        // The objects named 1 to 8 are the wrong-way triggers that the wrong-way test enters.
        for (int i = 1; i <= 8; i++) Assert.Equal("WrongwayTrig", Host.Named(i.ToString()).tag);
        Assert.False(On("Snow"));
        Assert.False(On("Rain"));

        // 3.6 s after load, Go is up, the instructions show and the car is controllable; a tap
        // then hides the instructions.
        Play("wait 3.5");
        Assert.True(On("Go"));
        Assert.True(On("Instructions"));
        Assert.True(RCC_CarControllerV3.Inst.canControl);
        Play("tap");
        Assert.False(On("Instructions"));
        Assert.False(On("HeadLightsNew"));
        // The light button turns the headlights on, and a click half a second later turns them
        // off.
        Play("click CarLightsEnable Light");
        Assert.True(On("HeadLightsNew"));
        Assert.True(On("LightOnBtn"));
        Play("wait 0.5", "click CarLightsEnable Light");
        Assert.False(On("HeadLightsNew"));
    }

    [Fact]
    public void WinterLevelsSnowAndRainyLevelsRain()
    {
        StartLevel(13);
        Assert.True(On("Snow"));
        Assert.False(On("Rain"));
        // Assigning a new Host starts a second launch inside the same test.
        Game = new Host();
        StartLevel(25);
        Assert.True(On("Rain"));
    }

    [Fact]
    public void DriftLevelWinsWithEnoughPointsAndFailsWithFew()
    {
        WinLevel1();
        // The drift 6 command earns 600 points, enough to win level 1. Below, one second of
        // TempIsDrifting earns only 100, which fails.
        Assert.Equal("600", TextOf("TotalDriftPoints"));
        Assert.True(On("RewardObj"));

        Game = new Host();
        StartLevel1();
        // After the countdown, the clock shows less than a minute left.
        Assert.Matches("^00:5[0-9]$", TextOf("TimeLeft"));
        RCC_CarControllerV3.Inst.TempIsDrifting = true;
        Play("wait 1");
        Assert.StartsWith("+", TextOf("DriftPoints"));
        RCC_CarControllerV3.Inst.TempIsDrifting = false;
        Play("enter Finish", "wait 1");
        Assert.Equal("100", TextOf("TotalDriftPoints"));
        Assert.True(On("BetterLuck"));
        Assert.Equal("better luck next time", TextOf("LevelFailText"));
        WaitFor("LevelFail");
    }

    [Fact]
    public void DriftLevelFailsWhenTheTimeRunsOut()
    {
        StartLevel1();
        // 59 more seconds run the clock out: the fail panel reads out of time, and control is
        // taken away before the LevelFail scene loads.
        Play("wait 59");
        Assert.True(On("BetterLuck"));
        Assert.Equal("out of time", TextOf("LevelFailText"));
        Assert.False(RCC_CarControllerV3.Inst.canControl);
        WaitFor("LevelFail");
    }

    void StartLevel2()
    {
        // Level 2 is reached by winning level 1 and clicking Next, then waiting out its countdown.
        WinLevel1();
        Play("click LevelComplete Next");
        WaitFor("Level2");
        Play("wait 4");
    }

    [Fact]
    public void TimeLevelPickupsAddTimeOnceAndAFinishInTimeWins()
    {
        StartLevel2();
        Play("enter TimePickup1");
        // The pickup adds 10 seconds, taking time_to_complete from 60 to 70; entering it again
        // finds it gone and leaves 70.
        Assert.Equal("+10Seconds", TextOf("AddedTime"));
        Assert.Equal(70f, GameManager.Inst.time_to_complete);
        Assert.Contains("TimePickup1 is not there", Play("enter TimePickup1"));
        Assert.Equal(70f, GameManager.Inst.time_to_complete);
        Play("wait 1");
        Assert.False(On("AddedTime"));
        // A 1.5 drift is enough to win level 2, while finishing with no drift fails.
        Play("drift 1.5", "enter Finish", "wait 3");
        Assert.True(On("RewardObj"));
    }

    [Fact]
    public void TimeLevelFailsWithTooFewPointsOrOutOfTime()
    {
        StartLevel2();
        Play("enter Finish", "wait 1");
        Assert.Equal("better luck next time", TextOf("LevelFailText"));
        WaitFor("LevelFail");
        Play("click LevelFail Replay");
        WaitFor("Level2");
        // After Replay reloads Level2, 63 seconds cover the countdown and the 60-second limit,
        // since no pickup was taken.
        Play("wait 63");
        Assert.Equal("out of time", TextOf("LevelFailText"));
        WaitFor("LevelFail");
    }

    /// <summary>
    /// Each lap enters checkpoints 1 to 4 in order. NextLap instead starts from 2 and ends on 1,
    /// where the lap count rises.
    /// </summary>
    void Lap(int laps)
    {
        for (int lap = 0; lap < laps; lap++)
        {
            for (int c = 1; c <= 4; c++) Play("enter CheckPoint" + c);
        }
    }

    [Fact]
    public void OneVersusOneCountsLapsAtTheStartLineAndTheFirstWins()
    {
        StartLevel(3);
        Play("wait 4");
        Assert.Equal("1", TextOf("Position"));
        // Crossing CheckPoint1 starts lap 1, and a checkpoint entered out of order is refused.
        Play("enter CheckPoint1");
        Assert.Equal("1", TextOf("Lap"));
        Assert.Contains("CheckPoint3 is not there", Play("enter CheckPoint3"));
        Play("enter CheckPoint2", "enter CheckPoint3", "enter CheckPoint4");
        // The finish stays hidden until the second lap starts at CheckPoint1.
        Assert.False(On("Finish"));
        Lap(1);
        Assert.Equal("2", TextOf("Lap"));
        Assert.True(On("Finish"));
        Play("enter Finish", "wait 1");
        Assert.True(On("WellDone"));
        Play("wait 2");
        Assert.True(On("RewardObj"));
    }

    [Fact]
    public void OneVersusOneSecondFails()
    {
        StartLevel(3);
        // Three AI drives and a wait put AICar1 ahead, so finishing two laps later means coming
        // second, which fails.
        Play("drive AICar1 1", "drive AICar1 1", "drive AICar1 1", "wait 7");
        Assert.Equal("2", TextOf("Position"));
        Lap(2);
        Play("enter Finish", "wait 1");
        Assert.Equal("you finished second", TextOf("LevelFailText"));
        WaitFor("LevelFail");
    }

    [Fact]
    public void EliminationStopsTheLastCarsAndTheFirstWins()
    {
        StartLevel(4);
        // In level 4, each lap the player completes stops the last car: AICar3 first, then AICar1
        // once AICar2 has driven past it, then AICar2.
        Play("enter CheckPoint1");
        Play(NextLap);
        Assert.Contains("the car can't move", Play("drive AICar3 1"));
        Play("drive AICar2 1", "wait 0.3");
        Play(NextLap);
        Assert.Contains("the car can't move", Play("drive AICar1 1"));
        Play(NextLap);
        Assert.Contains("the car can't move", Play("drive AICar2 1"));
        Play("enter CheckPoint2", "enter CheckPoint3");
        // The finish opens only on the final lap's CheckPoint4.
        Assert.False(On("Finish"));
        Play("enter CheckPoint4", "enter Finish", "wait 3");
        Assert.True(On("RewardObj"));
    }

    [Fact]
    public void EliminationOfThePlayerFailsTheLevel()
    {
        StartLevel(4);
        // Two drives for each AI car leave the player last, so the player is the car eliminated at
        // the next lap end.
        foreach (string ai in new[] { "AICar1", "AICar2", "AICar3" }) Play("drive " + ai + " 1", "drive " + ai + " 1");
        Play("wait 0.3");
        Lap(1);
        Play("enter CheckPoint1", "wait 0.5");
        Assert.Equal("you are eliminate", TextOf("LevelFailText"));
        Assert.False(RCC_CarControllerV3.Inst.canControl);
        WaitFor("LevelFail");
    }

    [Fact]
    public void WrongWaySignShowsWhileDrivingBackwards()
    {
        StartLevel1();
        Assert.False(On("WrongWay"));
        // The sign depends on the heading when a trigger is entered: turned 180 it shows, and
        // facing forward it hides, even at the same trigger 8.
        Play("turn 180", "enter 2");
        Assert.True(On("WrongWay"));
        Play("turn 0", "enter 3");
        Assert.False(On("WrongWay"));
        Play("turn 180", "enter 8");
        Assert.True(On("WrongWay"));
        Play("turn 0", "enter 8");
        Assert.False(On("WrongWay"));
    }

    [Fact]
    public void PauseStopsTimeAndItsButtonsResumeRestartAndLeave()
    {
        StartLevel1();
        // Pause shows its canvas, hides the map and freezes TimeLeft through the two-second wait.
        Play("click GameManager Pause");
        Assert.True(On("PauseCanvas"));
        Assert.False(On("Map"));
        string timeLeft = TextOf("TimeLeft");
        Play("wait 2");
        Assert.Equal(timeLeft, TextOf("TimeLeft"));
        // Steering option 3 and both audio toggles apply from the pause menu, and music off stops
        // RaceMusic.
        Play("click PauseScripr Control3", "click PauseScripr MusicBtn", "click PauseScripr SoundBtn");
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.Equal("0", Pref("MusicBool"));
        Assert.Equal("0", Pref("SoundBool"));
        Assert.False(Host.Named("RaceMusic").GetComponent<AudioSource>().isPlaying);
        // A second later, the same toggles switch music and sound back on.
        Play("wait 1", "click PauseScripr MusicBtn", "click PauseScripr SoundBtn");
        Assert.Equal("1", Pref("MusicBool"));
        Assert.Equal("1", Pref("SoundBool"));
        Assert.Equal("0", TextOf("PauseCoins"));
        // Resume restarts the clock and brings the map back.
        Play("click PauseScripr Resume", "wait 1");
        Assert.False(On("PauseCanvas"));
        Assert.True(On("Map"));
        Assert.NotEqual(timeLeft, TextOf("TimeLeft"));

        // Escape also pauses. Restart then reloads Level1 at the countdown, and MoreGames returns
        // to the Menu with level selection open.
        Play("key Escape");
        Assert.True(On("PauseCanvas"));
        timeLeft = TextOf("TimeLeft");
        Play("wait 2");
        Assert.Equal(timeLeft, TextOf("TimeLeft"));
        Play("click PauseScripr Restart", "wait 0.1");
        Assert.Equal("Level1", Scene);
        Assert.True(On("Three"));
        Play("wait 4", "key Escape", "click PauseScripr MoreGames");
        WaitFor("Menu");
        Play("wait 0.1");
        Assert.True(On("LevelSelObj"));
    }
}

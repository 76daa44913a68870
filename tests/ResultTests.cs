// Jobs 15 and 16: level complete (the reward panel on a first clear, the scene later) and level fail.
using Xunit;

public class ResultTests : GameTest
{
    [Fact]
    public void LevelCompleteAddsTheScoreUnlocksTheNextLevelOnceAndOffersItsButtons()
    {
        // Winning level 1 for the first time shows the reward panel instead of the scene's own
        // texts, scoring 600 and raising UnlockedLevels from 1 to 2.
        WinLevel1();
        Assert.True(On("RewardObj"));
        Assert.Equal("600", TextOf("RewardLevelScore"));
        Assert.Equal("Level1", TextOf("RewardLevelNum"));
        Assert.Equal("600", Pref("TotalScore"));
        Assert.Equal("2", Pref("UnlockedLevels"));
        Assert.Contains("submitScore YOUR_LEADERBOARD_ID 600", Log);
        // The ad stand-in reports the video watched to the end.
        Play("click LevelComplete VideoBtn");
        // The watched video adds the level score again, so the total goes from 600 to 1200.
        Assert.Equal("1200", Pref("TotalScore"));
        Play("click LevelComplete MenuFbLike");
        Assert.Contains("startActivity ACTION_SEND text/plain EXTRA_SUBJECT=Impossible Car Racing Game 17 EXTRA_TEXT=https://play.google.com/store/apps/details?id=com.example.thisgame", Log);

        Play("click LevelComplete Replay");
        WaitFor("Loading");
        WaitFor("Level1");
        // A second clear adds another 600, for a total of 1800, while UnlockedLevels stays at 2,
        // so the unlock happens only once.
        Play("wait 4", "tap", "drift 6", "enter Finish");
        WaitFor("LevelComplete");
        // The short wait lets the LevelComplete scene fill its texts before they are read.
        Play("wait 0.1");
        Assert.Equal("1800", TextOf("TotalScore"));
        Assert.Equal("600", TextOf("LevelScore"));
        Assert.Equal("2", Pref("UnlockedLevels"));
        Play("click LevelComplete Next");
        WaitFor("Level2");

        // A new Host, so the coins button is checked from a fresh first win.
        Game = new Host();
        WinLevel1();
        Play("click LevelComplete MenuCoins");
        WaitFor("Menu");
        Play("wait 0.1");
        Assert.True(On("StoreObj"));
        Assert.False(On("MenuObj"));
    }

    [Fact]
    public void LevelFailOffersReplayNextAndTheMenu()
    {
        StartLevel1();
        // Entering Finish straight after the start, with no checkpoints passed, fails the level.
        Play("enter Finish");
        WaitFor("LevelFail");
        Play("click LevelFail Replay");
        WaitFor("Level1");
        Play("wait 4", "enter Finish");
        WaitFor("LevelFail");
        Play("click LevelFail Next");
        WaitFor("Menu");
        Play("wait 0.1");
        // Next from the fail screen opens the menu on car selection rather than the next level.
        Assert.True(On("CarSelObj"));

        Game = new Host();
        StartLevel1();
        Play("enter Finish");
        WaitFor("LevelFail");
        Play("click LevelFail MenuSelectLevel");
        WaitFor("Menu");
        Play("wait 0.1");
        Assert.True(On("LevelSelObj"));
    }

    [Fact]
    public void TheLastLevelUnlocksNoFurther()
    {
        WinLevel1();
        Play("click LevelComplete MenuCoins");
        WaitFor("Menu");
        // The paid pack is bought before level selection so that Level36 in the Rainy set can be
        // picked.
        BuyPaid("Pack5");
        Play("click StoreManager MenuSelectLevel", "wait 1", "click LevelSelection Rainy", "wait 1", "click LevelSelection Level36");
        WaitFor("Level36");
        Play("wait 4");
        Play("enter CheckPoint1");
        for (int l = 0; l < 3; l++) Play(NextLap);
        Play("enter CheckPoint2", "enter CheckPoint3", "enter CheckPoint4", "enter Finish", "wait 3");
        Assert.True(On("RewardObj"));
        // Clearing the last level leaves UnlockedLevels at 36, and Next returns to the menu.
        Assert.Equal("36", Pref("UnlockedLevels"));
        Play("click LevelComplete Next");
        WaitFor("Menu");
    }
}

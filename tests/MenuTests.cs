// Jobs 1, 2, 6, 7, 18 and 19: launch, main menu, store, settings, sign-in and purchases.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchWritesTheDefaultsOnceAndLoadsTheMenu()
    {
        // Two seconds in, PreMenu is still loading at 30 to 50 percent; four more seconds reach
        // the Menu.
        Play("wait 2");
        Assert.Equal("PreMenu", Scene);
        Assert.InRange(int.Parse(TextOf("LoadingPercent").TrimEnd('%')), 30, 50);
        Play("wait 4");
        Assert.Equal("Menu", Scene);
        // First-launch defaults: colour 1 is unlocked, as shown for car 12 drift, while colour 12
        // and car 1 body colour 2 stay locked; music and sound are on, and control type is 2.
        Assert.Equal("1", Pref("UnlockedCar12DriftColors1"));
        Assert.Equal("0", Pref("UnlockedCar12DriftColors12"));
        Assert.Equal("0", Pref("UnlockedCar1BodyColors2"));
        Assert.Equal("1", Pref("MusicBool"));
        Assert.Equal("1", Pref("SoundBool"));
        Assert.Equal("2", Pref("SelectedControlType"));

        // A colour bought, music off and steering 3 chosen survive a relaunch, but music comes back on.
        Play("click MenuManager MenuPlay", "wait 1", "click CarSelManager Customize", "wait 0.1");
        Play("click CustomizeNew Carcolor2", "click BuyPopupForColors Buy", "click CustomizeNew SelectCar", "wait 1");
        Play("click CarSelManager Back", "wait 1", "click MenuManager MenuSettings", "wait 1");
        Play("click Settings MusicBtn", "click Settings Control3");
        // Relaunching keeps the saved preferences: the bought colour and control 3 remain, while
        // MusicBool is back on.
        Game = new Host(relaunch: true);
        ToMenu();
        Assert.Equal("1", Pref("UnlockedCar1BodyColors2"));
        Assert.Equal("1", Pref("MusicBool"));
        Assert.Equal("3", Pref("SelectedControlType"));
    }

    [Fact]
    public void MainMenuOpensItsPanelsTheExitPageAndAsksForSignIn()
    {
        // Each pair is a menu button and the panel it should open; a fresh Host for each pair
        // starts from the main menu.
        foreach (string[] pair in new[] { new[] { "MenuPlay", "CarSelObj" }, new[] { "MenuSelectLevel", "LevelSelObj" },
            new[] { "MenuCoins", "StoreObj" }, new[] { "MenuSettings", "SettingsObj" } })
        {
            Game = new Host();
            ToMenu();
            Play("click MenuManager " + pair[0], "wait 1");
            Assert.True(On(pair[1]), pair[0]);
            Assert.False(On("MenuObj"), pair[0]);
            // Escape from a panel must not open the exit page.
            Play("key Escape", "wait 1");
            Assert.False(On("ExitPageObj"), pair[0]);
        }
        Game = new Host();
        ToMenu();
        Assert.Equal("0", TextOf("MenuMissions"));
        // While signed out, achievements and leaderboard only set flags to show them after
        // sign-in, and more games opens a market search URL.
        Play("click MenuManager MenuAchievements", "click MenuManager MenuLeaderBoard", "click MenuManager MenuMoreGames");
        Assert.True(GameConfigs2015.ShowAchievementsOnSignIn);
        Assert.True(GameConfigs2015.ShowLeaderBoardsOnSignIn);
        Assert.StartsWith("market://search", Application.lastOpenedURL);

        // Escape on the main menu swaps it for the exit page; No brings the menu back, and Yes
        // quits.
        Play("key Escape");
        Assert.True(On("ExitPageObj"));
        Assert.False(On("MenuObj"));
        Play("click ExitPAgeScript No");
        Assert.True(On("MenuObj"));
        Assert.False(Application.hasQuit);
        Play("key Escape", "click ExitPAgeScript Yes");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void StoreShowsBuyWithoutPricesGrantsNothingUnpaidAndSwitchesPanels()
    {
        ToMenu();
        Play("click MenuManager MenuCoins", "wait 1");
        Assert.Equal("0", TextOf("StoreCoins"));
        // With no price details cached, the price labels read BUY.
        Assert.Equal("BUY", TextOf("Pack1Price"));
        Assert.Equal("BUY", TextOf("NoAdsPrice"));
        // Unpaid, both purchases fail: no coins are added, and NoAdsDone is never written, so its
        // preference reads null.
        Play("click StoreManager Pack1", "click StoreManager NoAds");
        Assert.Contains("purchaseFailedEvent", Log);
        Assert.Equal("0", Pref("TotalScore"));
        Assert.Null(Pref("NoAdsDone"));

        Play("click StoreManager MenuSettings", "wait 1");
        Assert.True(On("SettingsObj"));
        Assert.False(On("StoreObj"));
        // Store and settings switch straight to each other, and Back returns to the main menu.
        Play("click Settings MenuCoins", "wait 1", "click StoreManager Back", "wait 1");
        Assert.True(On("MenuObj"));
        Assert.False(On("StoreObj"));
    }

    [Fact]
    public void SettingsSaveTheControlAndSwitchMusicAndSoundWithAHalfSecondLock()
    {
        ToMenu();
        // Control1 selects the accelerometer; Control3 selects the steering wheel and clears the
        // accelerometer.
        Play("click MenuManager MenuSettings", "wait 1", "click Settings Control1");
        Assert.Equal("1", Pref("SelectedControlType"));
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Play("click Settings Control3");
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.True(On("SettingsControl3"));

        AudioSource music = Host.Named("CarSelectionMusic").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Play("click Settings MusicBtn");
        Assert.Equal("0", Pref("MusicBool"));
        Assert.False(music.isPlaying);
        Assert.True(On("SettingsMusicOff"));
        // A second click within half a second is ignored; after 0.5 s it turns the music back on.
        Play("click Settings MusicBtn");
        Assert.Equal("0", Pref("MusicBool"));
        Play("wait 0.5", "click Settings MusicBtn");
        Assert.Equal("1", Pref("MusicBool"));
        Assert.True(music.isPlaying);

        Play("click Settings SoundBtn");
        Assert.Equal("0", Pref("SoundBool"));
        AudioSource click = Host.Named("ButtonClick").GetComponent<AudioSource>();
        // The click sound is stopped first, so a later isPlaying could come only from the next
        // click, which must stay silent with sound off.
        click.Stop();
        Play("click Settings Control2");
        Assert.False(click.isPlaying);
    }

    /// <summary>The sign-in stand-in is never signed in and logs what it is asked.</summary>
    [Fact]
    public void AchievementsFollowTheUnlockedLevelsAndSignedOutShowsAskForSignIn()
    {
        // Winning level 1 unlocks achievement 1 only; after Pack5 unlocks every level,
        // CheckAchievments unlocks achievements 1 to 8.
        WinLevel1();
        Play("wait 1");
        Assert.Contains("unlockAchievement YOUR_ACHIEVEMENT_ID_1", Log);
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_2", Log);
        Play("click LevelComplete MenuCoins");
        WaitFor("Menu");
        BuyPaid("Pack5");
        GSConfig.CheckAchievments();
        GSConfig.ShowSavedGames();
        GSConfig.SaveMyDataSavedGames();
        // An empty Play runs no commands but still adds to Log what the direct calls above
        // printed.
        Play();
        for (int a = 1; a <= 8; a++) Assert.Contains("unlockAchievement YOUR_ACHIEVEMENT_ID_" + a, Log);
        Assert.True(GameConfigs2015.ShowSavedGamessOnSignIn);
        Assert.Contains("saveSnapshot trainsimSavedKey 1_1_1", Log);
        // objCollectedCount holds eighteen zeros separated by commas.
        Assert.Equal(string.Join(",", Enumerable.Repeat(0, 18)), Pref("objCollectedCount"));
        Game = new Host(relaunch: true);
        // On relaunch, GSConfig reports that it already has data.
        Assert.Contains("GSConfig already have data", Play("wait 0.1"));
    }

    [Fact]
    public void PurchasesCachePricesAndGrantEachKindOnceWhenPaid()
    {
        // Price details set before launch are cached under their SKU key. Pack1 uses allSkus[1],
        // while Pack2 has no details and shows BUY.
        GoogleIAB.skuDetails = new List<GoogleSkuInfo> { new GoogleSkuInfo { productId = InAppPurchaseManager.allSkus[1], price = "$0.99" } };
        ToMenu();
        Assert.Equal("$0.99", Pref(InAppPurchaseManager.allSkus[1]));
        Play("click MenuManager MenuCoins", "wait 1");
        Assert.Equal("$0.99", TextOf("Pack1Price"));
        Assert.Equal("BUY", TextOf("Pack2Price"));

        int coins = 0;
        // The coin packs add up to running totals of 100000, 400000, 1200000 and then 2200000.
        int[] packs = { 100000, 300000, 800000, 1000000 };
        for (int i = 0; i < 4; i++)
        {
            BuyPaid("Pack" + (i + 1));
            coins += packs[i];
            Assert.Equal(coins.ToString(), Pref("TotalScore"));
        }
        // Pack5 unlocks all 36 levels, Pack6 unlocks car 12 with its suspension part, and NoAds
        // writes true.
        BuyPaid("Pack5");
        Assert.Equal("36", Pref("UnlockedLevels"));
        BuyPaid("Pack6");
        Assert.Equal("1", Pref("Car12Unlocked"));
        Assert.Equal("1", Pref("UnlockedCarSuspensionParts12"));
        BuyPaid("NoAds");
        Assert.Equal("true", Pref("NoAdsDone"));

        // Split gives one more piece than there are matches, so a difference of 1 means the unpaid
        // click logged exactly one inventory query and added no coins.
        int queries = Log.Split("queryInventory").Length;
        Play("click StoreManager Pack1");
        Assert.Equal(coins.ToString(), Pref("TotalScore"));
        Assert.Equal(queries + 1, Log.Split("queryInventory").Length);
    }
}

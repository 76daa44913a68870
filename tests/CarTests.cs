// Jobs 3, 4 and 17: car selection with parts to buy, colour customisation and the orbit camera.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarTests : GameTest
{
    /// <summary>
    /// Part names in the order the tests buy them: the first four for car 3, the first five for car
    /// 5 and all six for car 9.
    /// </summary>
    static readonly string[] Parts = { "Engine", "Tyre", "Exaust", "Body", "DiskBrake", "Suspension" };

    [Fact]
    public void CarSelectionShowsCarsAndBuysPartsOnlyWithTheCoins()
    {
        ToCarSelection();
        Assert.True(On("Car1"));
        Assert.Equal("Owned", TextOf("CarLock"));
        // The short wait lets frames run, so the lock label is read after the newly shown car has
        // been handled.
        Play("click CarSelManager Next", "wait 0.1");
        Assert.True(On("Car2"));
        Assert.False(On("Car1"));
        Assert.Equal("Locked", TextOf("CarLock"));

        Play("click CarSelManager CarTyre2");
        Assert.True(On("PartBuyPopup"));
        Assert.True(On("PartPictureTyre"));
        Assert.Equal("600", TextOf("PartPrice"));
        // With no coins yet, Buy for the 600-coin tyre changes nothing: the part count stays 0 and
        // the popup stays open until BuyClose shuts it.
        Play("click BuyPopUpManager Buy");
        Assert.Equal("0", Pref("NoOfPartsCollectedForCar2"));
        Assert.True(On("PartBuyPopup"));
        Play("click CarSelManager BuyClose");

        Play("click CarSelManager Store", "wait 1");
        Assert.True(On("StoreObj"));
        Assert.False(On("CarSelObj"));
        // Pack1 adds 100000 coins, the starting balance behind the total checked after the
        // purchases.
        BuyPaid("Pack1");
        Play("click StoreManager MenuSelectCar", "wait 1");
        foreach (string part in new[] { "Tyre", "Engine", "Exaust", "Body" })
        {
            Play("wait 0.1");
            Assert.Equal("Locked", TextOf("CarLock"));
            // The label must read Locked before every purchase, and a successful Buy closes the
            // popup, unlike the earlier attempt without coins.
            Play("click CarSelManager Car" + part + "2", "click BuyPopUpManager Buy");
            Assert.Equal("1", Pref("UnlockedCar" + part + "Parts2"));
            Assert.False(On("PartBuyPopup"));
        }
        Play("wait 0.1");
        Assert.Equal("4", Pref("NoOfPartsCollectedForCar2"));
        Assert.Equal("Owned", TextOf("CarLock"));
        // 100000 - 600 - 1000 - 800 - 1200 leaves 96400, the Pack1 coins less the four part
        // prices.
        Assert.Equal((100000 - 600 - 1000 - 800 - 1200).ToString(), Pref("TotalScore"));
        // Once the tyre is bought, the car's tyre slot image switches to the PartOwned sprite.
        Assert.Equal("PartOwned", Host.Named("Car2Tyre").GetComponent<Image>().sprite.name);

        Play("click CarSelManager Play", "wait 1");
        // Play on an owned car goes through the Loading scene, which is set to load Level1 on a
        // first play.
        Assert.Equal("Loading", Scene);
        Assert.Equal("Level1", Loading.LevelToLoad);
    }

    [Fact]
    public void CarsUnlockAtFourFiveAndSixParts()
    {
        ToCarSelection();
        Play("click CarSelManager Store", "wait 1");
        // Pack4 grants 1000000 coins, which must cover the eleven parts bought below.
        BuyPaid("Pack4");
        Play("click StoreManager MenuSelectCar", "wait 1");
        foreach (int car in new[] { 5, 9 })
        {
            while (CarSelManager.Inst.CurrentCount < car) Play("click CarSelManager Next");
            // Car 5 needs five parts and car 9 six; the label stays Locked before each purchase,
            // so ownership comes only with the last part.
            for (int p = 0; p < (car < 9 ? 5 : 6); p++)
            {
                Play("wait 0.1");
                Assert.Equal("Locked", TextOf("CarLock"));
                Play("click CarSelManager Car" + Parts[p] + car, "click BuyPopUpManager Buy");
            }
            Play("wait 0.1");
            Assert.Equal("Owned", TextOf("CarLock"));
        }
    }

    [Fact]
    public void LaterPlaysOpenLevelSelectionWithTheShownCarOnlyIfOwned()
    {
        WinLevel1();
        Play("click LevelComplete MenuSelectCar");
        WaitFor("Menu");
        Play("wait 0.1");
        Assert.True(On("CarSelObj"));
        Play("click CarSelManager Store", "wait 1");
        BuyPaid("Pack1");
        // Two Next clicks from car 1 reach car 3, and its first four parts are then bought with
        // the Pack1 coins.
        Play("click StoreManager MenuSelectCar", "wait 1", "click CarSelManager Next", "click CarSelManager Next");
        for (int p = 0; p < 4; p++) Play("click CarSelManager Car" + Parts[p] + "3", "click BuyPopUpManager Buy");
        // Prev shows car 2, which is not owned; Play still opens level selection, but SelectedCar
        // keeps 1.
        Play("click CarSelManager Prev", "click CarSelManager Play", "wait 1");
        Assert.True(On("LevelSelObj"));
        Assert.False(On("CarSelObj"));
        Assert.Equal("1", Pref("SelectedCar"));
        // Car selection must reopen on car 2 for one Next to show the owned car 3, which Play then
        // saves as the selection.
        Play("click LevelSelection SelectCar", "wait 1", "click CarSelManager Next", "click CarSelManager Play", "wait 1");
        Assert.Equal("3", Pref("SelectedCar"));
    }

    [Fact]
    public void CustomisationAppliesOwnedColoursAndSellsLockedOnes()
    {
        ToCarSelection();
        // Next then Prev brings car 1 back, so customisation opens for car 1.
        Play("click CarSelManager Next", "click CarSelManager Prev", "click CarSelManager Customize", "wait 0.1");
        Assert.True(On("CustomizeObj"));
        // Colour 1 is unlocked from the start; colour 2 is locked.
        Assert.False(On("ColorLock1"));
        Assert.True(On("ColorLock2"));
        Assert.Equal("Body1", MaterialOf("Car1", "Body"));

        Play("click CustomizeNew Tyre");
        Assert.Equal("TabSelected2", Host.Named("TyreTab").GetComponent<Image>().sprite.name);
        // On the Tyre tab, clicking locked colour 3 opens the buy popup, whose swatch takes the
        // colour of the clicked swatch.
        Play("click CustomizeNew Carcolor3");
        Assert.True(On("ColorBuyPopup"));
        Assert.Equal(Host.Named("Swatch1_3").GetComponent<Image>().color, Host.Named("ColorSwatch").GetComponent<Image>().color);
        // This buy succeeds from a fresh start, where the 600-coin part did not, and it paints
        // every tyre; Tyre4 is the one checked.
        Play("click BuyPopupForColors Buy");
        Assert.False(On("ColorBuyPopup"));
        Assert.False(On("ColorLock3"));
        Assert.Equal("1", Pref("UnlockedCar1TyreColors3"));
        Assert.Equal("Tyre3", MaterialOf("Car1", "Tyre4"));
        Play("click CustomizeNew Carcolor1");
        Assert.Equal("Tyre1", MaterialOf("Car1", "Tyre1"));
        // Colour 3 is now owned, so clicking it again applies it with no popup.
        Play("click CustomizeNew Carcolor3");
        Assert.False(On("ColorBuyPopup"));
        Assert.Contains("Car1: Body1 Glass1 Tyre3 Tyre3 Tyre3 Tyre3", Play("show"));

        foreach (string tab in new[] { "Body", "Glass", "Drift" })
        {
            // Each tab buys colour 2 and then picks colour 1, so the saved selection is 1 while
            // colour 2 stays unlocked.
            Play("click CustomizeNew " + tab, "click CustomizeNew Carcolor2", "click BuyPopupForColors Buy", "click CustomizeNew Carcolor1");
            Assert.False(On("ColorBuyPopup"), tab);
            Assert.Equal("1", Pref("PlayerCar1" + tab + "SelectedColor"));
            Assert.Equal("1", Pref("UnlockedCar1" + tab + "Colors2"));
        }
        // Colour 12 is bought on the Body tab, yet its lock still shows on the Tyre tab, so
        // unlocks belong to one tab.
        Play("click CustomizeNew Body", "click CustomizeNew Carcolor12", "click BuyPopupForColors Buy", "click CustomizeNew Tyre");
        Assert.True(On("ColorLock12"));

        Play("click CustomizeNew SelectCar", "wait 1");
        Assert.True(On("CarSelObj"));
        Assert.False(On("StoreObj"));
        Assert.False(On("CustomizeObj"));
        Play("click CarSelManager Customize", "wait 0.1");
        // After reopening, colour 12 shows unlocked, which fits customisation opening on the Body
        // tab, as the car 2 check below also expects.
        Assert.False(On("ColorLock12"));

        // Another car: its own swatches, on the Body tab with its locks.
        Play("click CustomizeNew SelectCar", "wait 1", "click CarSelManager Next", "click CarSelManager Customize", "wait 0.1");
        Assert.True(On("Swatches2"));
        Assert.False(On("Swatches1"));
        Assert.Equal("TabSelected1", Host.Named("BodyTab").GetComponent<Image>().sprite.name);
        Assert.True(On("ColorLock3"));
    }

    [Fact]
    public void EveryCarIsPaintedWholeWhenShown()
    {
        ToCarSelection();
        // Eleven Next clicks walk through cars 2 to 12, and each car's Tyre4 must carry the
        // default Tyre1 material.
        for (int car = 2; car <= 12; car++)
        {
            Play("click CarSelManager Next", "wait 0.1");
            Assert.Equal("Tyre1", MaterialOf("Car" + car, "Tyre4"));
        }
    }

    /// <summary>
    /// Gives the selection camera's horizontal angle around the world origin, in degrees. At (0, y,
    /// -10), atan2(0, 10) gives 0; at (-10, y, 0), atan2(10, 0) gives 90.
    /// </summary>
    static float Yaw()
    {
        Vector3 p = Host.Named("SelectionCamera").transform.position;
        return (float)(Math.Atan2(-p.x, -p.z) * 180 / Math.PI);
    }

    [Fact]
    public void OrbitCameraTurnsWithADragWithinItsLimitsAndKeepsTurning()
    {
        ToCarSelection();
        float before = Yaw();
        // A 100-pixel drag to the right must turn the camera by at least one degree and no further
        // than the 65-degree limit.
        Play("drag 600 360 700 360");
        float turned = Yaw();
        Assert.InRange(turned, before + 1f, 65f);
        // With no drag, the camera must keep turning on its own.
        Play("wait 0.2");
        Assert.True(Yaw() > turned);
        // A drag far past the range clamps the angle at the upper limit of 65.
        Play("drag 100 360 1200 360", "wait 1");
        Assert.Contains("camera: 65", Play("show"));
        // Two full leftward drags reach the lower limit of -15.
        Play("drag 1200 360 100 360", "drag 1200 360 100 360", "wait 1");
        Assert.Contains("camera: -15", Play("show"));
    }
}

// What every test shares: a fresh launch in the host, the host's commands, and a look at what the
// player sees. The engine's state is static, so the tests run one at a time.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    /// <summary>From past the start line round to it again, where the lap count goes up.</summary>
    protected static readonly string[] NextLap = { "enter CheckPoint2", "enter CheckPoint3", "enter CheckPoint4", "enter CheckPoint1" };

    protected Host Game = new Host();
    protected string Log = "";

    /// <summary>Plays the commands; what was printed is added to Log and returned.</summary>
    protected string Play(params string[] commands)
    {
        string printed = Game.Run(commands);
        Log += printed;
        return printed;
    }

    protected static string Pref(string key) { return PlayerPrefs.Show(key); }

    protected static bool On(string name)
    {
        GameObject o = Host.Named(name);
        return o && o.activeInHierarchy;
    }

    protected static string TextOf(string name) { return Host.Named(name).GetComponent<Text>().text; }

    protected static string Scene { get { return Application.loadedLevelName; } }

    protected static string MaterialOf(string car, string part)
    {
        Transform t = Host.Named(car).transform;
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).First(c => c.name == part).GetComponent<MeshRenderer>().material.name;
    }

    /// <summary>Runs frames until that scene is loaded, for at most 20 seconds.</summary>
    protected void WaitFor(string scene)
    {
        for (int i = 0; i < 200 && Scene != scene; i++) Play("wait 0.1");
        Assert.Equal(scene, Scene);
    }

    protected void ToMenu() { Play("wait 6"); }

    protected void ToCarSelection() { Play("wait 6", "click MenuManager MenuPlay", "wait 1"); }

    /// <summary>The first Play loads Level1; Go comes three seconds after it opens.</summary>
    protected void StartLevel1()
    {
        ToCarSelection();
        Play("click CarSelManager Play");
        WaitFor("Level1");
        Play("wait 4");
    }

    protected void WinLevel1()
    {
        StartLevel1();
        Play("tap", "drift 6", "enter Finish", "wait 3");
    }

    /// <summary>Through the billing stand-in, switched to paid by the test itself.</summary>
    protected void BuyPaid(string storeButton)
    {
        GoogleIAB.paid = true;
        Play("click StoreManager " + storeButton);
        GoogleIAB.paid = false;
    }

    /// <summary>Opens a level from level selection, once all levels are bought (billing stand-in paid).</summary>
    protected void StartLevel(int level)
    {
        Play("wait 6", "click MenuManager MenuCoins", "wait 1");
        BuyPaid("Pack5");
        Play("click StoreManager MenuSelectLevel", "wait 1");
        Play("click LevelSelection " + (level <= 12 ? "Summer" : level <= 24 ? "Winter" : "Rainy"), "wait 1");
        Play("click LevelSelection Level" + level);
        WaitFor("Level" + level);
        Play("wait 4");
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Exceptions);
    }
}

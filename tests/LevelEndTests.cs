/*
 * These tests cover how a level's run ends and what follows. Finishing unlocks the next level in
 * PlayerPrefs and saves it to disk; hitting the object named "engel" ends the run. Either one
 * stops time, swaps the controls panel for the matching menu and brings one interstitial. Each
 * level has its own finish rule. The frames keep running Start and Update while timeScale is 0,
 * which is how the ad can still show after a run ends.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelEndTests
{
    /// <summary>
    /// The menu manager is looked up again on each call, since every Level.Load builds a new scene.
    /// </summary>
    static MenuManager Menu()
    {
        return GameObject.Find("GameManager").GetComponent<MenuManager>();
    }

    // Runs a few frames and counts the interstitials shown in them.
    static int AdsShown()
    {
        // The stub's InterstitialAd.Show writes through Debug.Log to the console, so the count is
        // taken from captured console output.
        StringWriter log = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        // Three frames give the new ad object time to run Start, which loads the ad, and then
        // Update, which shows it.
        Play.Frames(3);
        System.Console.SetOut(console);
        return Regex.Matches(log.ToString(), "Interstitial ad shown").Count;
    }

    [Fact]
    public void PassingTheFinishUnlocksTheNextLevel()
    {
        // Deleting the file first makes the assert below prove that Save wrote it during this run.
        File.Delete("PlayerPrefs.txt");
        // At this start z, one frame of scene1 is enough to finish the level.
        Level.Load("scene1", -408.9f);
        Engine.Frame();

        Assert.Equal(1, PlayerPrefs.GetInt("sahne2"));
        Assert.Contains("sahne2=1", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Menu().menus[2].active);
        Assert.False(Menu().menus[3].active);
        Assert.Equal(1, AdsShown());
    }

    [Fact]
    public void HittingEngelEndsTheRun()
    {
        jCar car = Level.Load("scene1", -1000f);
        Engine.Frame();

        // Any other name, even one that begins with "engel", must change nothing.
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("engel2") });
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, AdsShown());
        Assert.False(Menu().menus[1].active);

        car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("engel") });
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Menu().menus[1].active);
        Assert.False(Menu().menus[3].active);
        Assert.Equal(1, AdsShown());
    }

    [Fact]
    public void EachLevelFinishesByItsOwnRule()
    {
        jCar car = Level.Load("scene3", 0f);
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        // Scene3 finishes by reaching this x, not by moving along z.
        car.transform.position = new Vector3(-221f, 0f, 0f);
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("sahne4"));
        Assert.Equal(0f, Time.timeScale);

        car = Level.Load("scene8", 441f);
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        // Scene8 needs the car raised to this height at its start z.
        car.transform.position = new Vector3(0f, 229f, 441f);
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("sahne9"));
        Assert.True(Menu().menus[2].active);

        // Scene10 ends by loading the main menu, not by stopping time or showing a panel.
        Level.Load("scene10", 4999f);
        Engine.Frame();
        Assert.Equal("mainMenu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);

        // Scene11 must not finish from this start within five frames.
        Level.Load("scene11", 5000f);
        Play.Frames(5);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Menu().menus[2].active);
    }
}

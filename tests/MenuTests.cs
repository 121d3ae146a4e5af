// Scene 0 `mainmenu`: the menu's jobs M1 to M15 of JOBS.md, played with the host's commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens scene 0 with the prefs it set. A second Start within a test reopens the menu on
/// what the first run saved, which is how the remembering is checked.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// The first click turns sound off, with the soundoff sprite and no music object. The second
    /// brings back soundon and a bare music line.
    /// </summary>
    [Fact]
    public void M1_SoundButtonSwapsSpriteAndMusic()
    {
        Start(0, "wait 0.1\nclick MainM.soundbtnclick");
        string off = Play("show");
        Assert.Contains("image soundoff", Line(off, "sound"));
        Assert.Null(Line(off, "music"));
        Play("click MainM.soundbtnclick");
        string on = Play("show");
        Assert.Contains("image soundon", Line(on, "sound"));
        Assert.Equal("music", Line(on, "music"));
    }

    [Fact]
    public void M2_EscapeAsksBeforeQuitting()
    {
        // Escape swaps the main panel for the exit panel, and no swaps back. The escape button and
        // then yes quit and end the game.
        string asked = Start(0, "wait 0.1\nkey Escape\nkeyup Escape\nshow");
        Assert.Null(Line(asked, "mainpanel"));
        Assert.NotNull(Line(asked, "exitpanel"));
        string back = Play("click MainM.noclick\nshow");
        Assert.NotNull(Line(back, "mainpanel"));
        Assert.Null(Line(back, "exitpanel"));
        Assert.Contains("Application.Quit", Play("click MainM.escapebtnclick\nclick MainM.yesclick"));
        Assert.True(game.Over);
    }

    [Fact]
    public void M3_SettingsOpenAndClose()
    {
        // Settings hide the main panel and show its ok button. Ok brings the main panel back and
        // removes the settings panel.
        string open = Start(0, "wait 0.1\nclick MainM.settingbtnclick\nshow");
        Assert.Null(Line(open, "mainpanel"));
        Assert.NotNull(Line(open, "ok"));
        string closed = Play("click MainM.okclick\nshow");
        Assert.NotNull(Line(closed, "mainpanel"));
        Assert.Null(Line(closed, "settingpanel"));
    }

    [Fact]
    public void M4_LinksAskForTheirAddresses()
    {
        // Rate and share open the same store page, so that address is printed twice.
        string asked = Start(0, "wait 0.1\nclick MainM.ratebtnclick\nclick MainM.sharebtnclick\nclick MainM.facebookbtnclick\nclick MainM.twiterbtnclick");
        Assert.Equal(2, Count(asked, "OpenURL https://play.google.com/store/apps/details?id=com.example.racegame&hl=en"));
        Assert.Contains("OpenURL https://www.facebook.com/", asked);
        Assert.Contains("OpenURL https://twitter.com", asked);
    }

    [Fact]
    public void M5_CarShopBuysWithDiamondsAndRemembers()
    {
        // With 150 diamonds, car 0 is owned and carslock reads 0,1,1,1: one entry a car, 1 while
        // locked.
        PlayerPrefs.SetInt("diamondscore", 150);
        string first = Start(0, "wait 0.1\nshow");
        Assert.Equal("diamonds \"150\"", Line(first, "diamonds"));
        Assert.Null(Line(first, "locked"));
        Assert.Equal("play button", Line(first, "play"));
        Assert.Equal("0,1,1,1", PlayerPrefs.GetString("carslock"));
        // Stepping to car 1 saves selectcar 1 although the car is locked, and it shows the lock
        // with the play button off.
        string locked = Play("click Levellock.nextclick\nshow");
        Assert.NotNull(Line(locked, "car1"));
        Assert.Null(Line(locked, "car0"));
        Assert.NotNull(Line(locked, "spec1"));
        Assert.NotNull(Line(locked, "locked"));
        Assert.Equal("play button(off)", Line(locked, "play"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectcar"));
        Assert.Contains("the button is off", Play("click Levellock.levelbtnclik"));
        // Buying costs 100, so 150 becomes 50, and car 1's entry in carslock turns to 0.
        string bought = Play("click Levellock.vechicleclick\nshow");
        Assert.Equal("diamonds \"50\"", Line(bought, "diamonds"));
        Assert.Null(Line(bought, "locked"));
        Assert.Equal("play button", Line(bought, "play"));
        Assert.Equal("0,0,1,1", PlayerPrefs.GetString("carslock"));
        Assert.Equal(50, PlayerPrefs.GetInt("diamondscore"));
        // Car 2 cannot be bought with 50: the diamonds, the lock and carslock stay as they were.
        string refused = Play("click Levellock.nextclick\nclick Levellock.vechicleclick\nshow");
        Assert.Equal("diamonds \"50\"", Line(refused, "diamonds"));
        Assert.NotNull(Line(refused, "locked"));
        Assert.Equal("0,0,1,1", PlayerPrefs.GetString("carslock"));
        // Reopening the menu keeps car 1 unlocked and the 50 diamonds.
        string again = Start(0, "wait 0.1\nclick Levellock.nextclick\nshow");
        Assert.Equal("diamonds \"50\"", Line(again, "diamonds"));
        Assert.Null(Line(again, "locked"));
        Assert.Equal("play button", Line(again, "play"));
    }

    [Fact]
    public void M6_LevelSelectGoesThroughLoading()
    {
        // The level button hides the selection panel, and levelgo stays off until a mode is
        // chosen. Going back clears the choice again.
        string panel = Start(0, "wait 0.1\nclick Levellock.levelbtnclik\nshow");
        Assert.Null(Line(panel, "selectionpanel"));
        Assert.Equal("levelgo button(off)", Line(panel, "levelgo"));
        string back = Play("click Levellock.classicclk 5\nclick Levellock.levelbackbtn\nclick Levellock.levelbtnclik\nshow");
        Assert.Equal("levelgo button(off)", Line(back, "levelgo"));
        Assert.Contains("the button is off", Play("click Levellock.loadselectedlevel"));
        // Choosing mode 5 and loading shows the loading screen in scene 4. Half a second later
        // scene 5 is up.
        Assert.NotNull(Line(Play("click Levellock.classicclk 5\nclick Levellock.loadselectedlevel\nshow"), "loading"));
        Assert.Equal(4, Application.loadedLevel);
        Assert.NotNull(Line(Play("wait 0.5\nshow"), "gamemanager"));
        Assert.Equal(5, Application.loadedLevel);
        // The static is set back to 1 so later tests start their loading from it.
        LoadingScreen.loadscenenum = 1;
    }

    [Fact]
    public void M7_GunShopBuysEquipsAndRemembers()
    {
        // With 400 coins, gun 0 is owned and equipped and its model shows twice, and gunlock
        // starts at 1.
        PlayerPrefs.SetInt("coinscore", 400);
        string first = Start(0, "wait 0.1\nshow");
        Assert.Equal("coins \"400\"", Line(first, "coins"));
        Assert.Null(Line(first, "gunlock0"));
        Assert.NotNull(Line(first, "gunlock1"));
        Assert.NotNull(Line(first, "equipped0"));
        Assert.Equal(2, Count(first, "gun0"));
        Assert.Equal(1, PlayerPrefs.GetInt("gunlock"));
        // Gun 1 costs 300, leaving 100, and gunlock goes to 2.
        string bought = Play("click SelectgunS.gunselectclik 1\nshow");
        Assert.Equal("coins \"100\"", Line(bought, "coins"));
        Assert.Null(Line(bought, "gunlock1"));
        Assert.NotNull(Line(bought, "equip1"));
        Assert.Equal(2, PlayerPrefs.GetInt("gunlock"));
        Assert.Equal(100, PlayerPrefs.GetInt("coinscore"));
        // Gun 2 is refused at 100 coins and stays locked.
        string refused = Play("click SelectgunS.gunselectclik 2\nshow");
        Assert.Equal("coins \"100\"", Line(refused, "coins"));
        Assert.NotNull(Line(refused, "gunlock2"));
        // Clicking an owned gun equips it: selectgun becomes 1, and both models switch from gun0
        // to gun1.
        string equipped = Play("click SelectgunS.gunselectclik 1\nshow");
        Assert.NotNull(Line(equipped, "equipped1"));
        Assert.Null(Line(equipped, "equipped0"));
        Assert.Equal(2, Count(equipped, "gun1"));
        Assert.Equal(0, Count(equipped, "gun0"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectgun"));
        // A restart keeps the purchase, the coins and the equipped gun.
        string again = Start(0, "wait 0.1\nshow");
        Assert.Equal("coins \"100\"", Line(again, "coins"));
        Assert.Null(Line(again, "gunlock1"));
        Assert.NotNull(Line(again, "equipped1"));
        Assert.Equal(2, Count(again, "gun1"));
    }

    [Fact]
    public void M8_WeaponsViewShowsOneModelOnTheSelectedCar()
    {
        PlayerPrefs.SetInt("selectcar", 2);
        // The weapons view replaces the main panel and shows the saved car 2 with the equip button
        // for the owned gun 0.
        string view = Start(0, "wait 0.1\nclick Selectguns.weaponsclick\nwait 0.1\nshow");
        Assert.Null(Line(view, "mainpanel"));
        Assert.NotNull(Line(view, "gunpanel"));
        Assert.NotNull(Line(view, "car2"));
        Assert.Null(Line(view, "car0"));
        Assert.NotNull(Line(view, "equipgun"));
        // Next shows gun 1 unowned, with a buy button, and already saves selectgun 1. Back returns
        // to the equip button.
        string next = Play("click Selectguns.nextbtnclick\nshow");
        Assert.NotNull(Line(next, "buygun"));
        Assert.Null(Line(next, "equipgun"));
        Assert.NotNull(Line(next, "wgun1"));
        Assert.Null(Line(next, "wgun0"));
        Assert.Equal(2, Count(next, "gun1"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectgun"));
        Assert.NotNull(Line(Play("click Selectguns.pechybtnclick\nshow"), "equipgun"));
        // The rocket view steps the same way and saves selectrocket at each step.
        string rockets = Play("click Selectguns.specialclick\nclick Selectguns.rocketnextbtn\nshow");
        Assert.NotNull(Line(rockets, "rocket1"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectrocket"));
        Assert.NotNull(Line(Play("click Selectguns.rocketpechybtn\nshow"), "rocket0"));
        // Choosing rocket 2 directly closes the primary panel and shows its buy button and model.
        rockets = Play("click Selectguns.rocketnextbtn\nclick GunsSelection.selectrockt 2\nshow");
        Assert.Null(Line(rockets, "primarypanel"));
        Assert.NotNull(Line(rockets, "buyrocket"));
        Assert.NotNull(Line(rockets, "wrocket1"));
        Assert.Null(Line(rockets, "wrocket0"));
        Assert.NotNull(Line(rockets, "rocket2"));
        Assert.Equal(2, PlayerPrefs.GetInt("selectrocket"));
        // Equip goes back to the main panel. A fresh start then reaches the mode panel through the
        // start button.
        string main = Play("click Selectguns.primaryclick\nclick Selectguns.equipclick\nshow");
        Assert.NotNull(Line(main, "mainpanel"));
        Assert.Null(Line(main, "carandguns"));
        Assert.NotNull(Line(Play("click Selectguns.carbtnclick\nshow"), "carpanel"));
        Assert.NotNull(Line(Start(0, "click Selectguns.startbtnclick\nshow"), "modepanel"));
    }

    [Fact]
    public void M9_CarBrowserStepsCarsAndSlidesTheGunsPanel()
    {
        PlayerPrefs.SetInt("selectcar", 2);
        // The car browser opens on car 0 whatever car was saved. Next shows car 1 with its spec
        // and a buy button, and equip stays off.
        string next = Start(0, "wait 0.1\nclick Selectguns.carbtnclick\nclick mainmenucars.nextclick\nshow");
        Assert.Null(Line(next, "mainpanel"));
        Assert.NotNull(Line(next, "car1"));
        Assert.Null(Line(next, "car0"));
        Assert.NotNull(Line(next, "carspec1"));
        Assert.NotNull(Line(next, "carbuy"));
        Assert.Null(Line(next, "carequip"));
        Assert.Contains("the button is off", Play("click mainmenucars.equipclick"));
        string last = Play("click mainmenucars.nextclick\nclick mainmenucars.nextclick\nshow");
        Assert.NotNull(Line(last, "car2"));
        Assert.NotNull(Line(last, "carspec2"));
        // Three backs from car 2 return to car 0, which is owned, so its equip button shows.
        // Equipping saves selectcar 0.
        string back = Play("click mainmenucars.backbuttonclick\nclick mainmenucars.backbuttonclick\nclick mainmenucars.backbuttonclick\nshow");
        Assert.NotNull(Line(back, "car0"));
        Assert.NotNull(Line(back, "carequip"));
        Play("click mainmenucars.equipclick");
        Assert.Equal(0, PlayerPrefs.GetInt("selectcar"));
        // The weapon button slides the guns panel in to x above -1, and a second press slides it
        // out below -1249.
        Assert.True(Pos(Play("click mainmenucars.weaponbtnclick\nwait 2\nshow gunspanel"), "gunspanel").x > -1);
        Assert.True(Pos(Play("click mainmenucars.weaponbtnclick\nwait 2\nshow gunspanel"), "gunspanel").x < -1249);
        string closed = Play("click mainmenucars.slectbtnclick\nshow");
        Assert.NotNull(Line(closed, "mainpanel"));
        Assert.Null(Line(closed, "carpanel"));
        string left = Play("click Selectguns.carbtnclick\nclick mainmenucars.backclick\nshow");
        Assert.NotNull(Line(left, "leftmenu"));
        Assert.Null(Line(left, "carpanel"));
    }

    [Fact]
    public void M10_ModeButtonsSetTheirKeyAndLoadTheirRace()
    {
        // Opening the menu's mode panel resets bosslevel from 5 to 0 and shows side 2 for the
        // second view.
        PlayerPrefs.SetInt("bosslevel", 5);
        string modes = Start(0, "wait 0.1\nclick Selectguns.startbtnclick\nclick LevelViews.LevelViewSlelection 2\nshow");
        Assert.Equal(0, PlayerPrefs.GetInt("bosslevel"));
        Assert.NotNull(Line(modes, "side2"));
        Assert.Null(Line(modes, "side0"));
        // Each mode button loads its own scene, 1, 2 or 3, and saves its key with the value
        // listed.
        foreach (var (click, key, value, scene) in new[] { ("streetraceclick", "streetrace", 1, 1), ("tournmentraceclick", "tournment", 2, 2), ("bossraceclick", "bosslevel", 5, 3) })
        {
            Start(0, $"wait 0.1\nclick Selectguns.startbtnclick\nclick LevelViews.{click}");
            Assert.Equal(scene, Application.loadedLevel);
            Assert.Equal(value, PlayerPrefs.GetInt(key));
        }
    }

    [Fact]
    public void M11_BossRaceUnlocksAtLevelFive()
    {
        // The menu saves currentLevel 1 when none is set, and the boss race stays locked at 4 and
        // unlocks at 5.
        Assert.Contains("image bosslocked", Line(Start(0, "click Selectguns.startbtnclick\nshow"), "bossrace"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
        PlayerPrefs.SetInt("currentLevel", 4);
        Assert.Contains("image bosslocked", Line(Start(0, "click Selectguns.startbtnclick\nshow"), "bossrace"));
        PlayerPrefs.SetInt("currentLevel", 5);
        Assert.Contains("image bossunlocked", Line(Start(0, "click Selectguns.startbtnclick\nshow"), "bossrace"));
    }

    [Fact]
    public void M12_TournamentProgressMarksPlayedAndCurrent()
    {
        // At level 3, stages 1 and 2 show as played, stage 3 as current and stage 4 as plain.
        PlayerPrefs.SetInt("currentLevel", 3);
        string shown = Start(0, "click Selectguns.startbtnclick\nshow");
        Assert.Contains("image played", Line(shown, "stage1"));
        Assert.Contains("image played", Line(shown, "stage2"));
        Assert.Contains("image current", Line(shown, "stage3"));
        Assert.Contains("image stage", Line(shown, "stage4"));
    }

    [Fact]
    public void M13_TotalsShowSavedCoinsAndDiamonds()
    {
        PlayerPrefs.SetInt("coinscore", 700);
        PlayerPrefs.SetInt("diamondscore", 40);
        string shown = Start(0, "click Selectguns.startbtnclick\nshow");
        Assert.Equal("totalcoins \"700\"", Line(shown, "totalcoins"));
        Assert.Equal("totaldiamonds \"40\"", Line(shown, "totaldiamonds"));
    }

    [Fact]
    public void M14_MenuCameraOrbitsItsTarget()
    {
        // Over a second the camera moves more than 1 in x but keeps height and a radius of 6
        // around the vertical axis. It faces back towards the origin, within 0.01.
        Vector3 from = Pos(Start(0, "show camera"), "camera"), to = Pos(Play("wait 1\nshow camera"), "camera");
        Assert.True(Math.Abs(to.x - from.x) > 1);
        Assert.Equal(6, MathF.Sqrt(to.x * to.x + to.z * to.z), 1);
        Assert.Equal(from.y, to.y, 2);
        Assert.True(Vector3.Distance(Camera.main.transform.forward, -Camera.main.transform.position.normalized) < 0.01f);
    }

    [Fact]
    public void M15_ClickingACarLogsIt()
    {
        // Clicking the car prints only the word click.
        Assert.Equal("click", Start(0, "wait 0.1\nclick whichcar.OnMouseDown").Trim());
    }
}

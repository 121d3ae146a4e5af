// Scenes 4 and 5, the loading screen and the highway combat level: one test a job (L1, H1 to H14 of JOBS.md).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh game through Start, and prefs set before it are in place when the scene
/// opens. Later Play calls carry on the same run, so every assertion depends on the commands and
/// waits before it.
/// </summary>
public class HighwayTests : GameTest
{
    // Plays the commands, then where `show NAME` puts the named object.
    Vector3 At(string name, string commands = "") => Pos(Play(commands + "\nshow " + name), name);

    /// <summary>
    /// Each expected line is found by its first word, the object's name, and then compared whole,
    /// so "coins \"100\"" fails whether coins is missing or shows other text.
    /// </summary>
    static void Shows(string shown, params string[] lines) { foreach (var l in lines) Assert.Equal(l, Line(shown, l.Split(' ')[0])); }

    [Fact]
    public void L1_LoadingShowsTotalsMovesTheBarsAndLoadsTheLevel()
    {
        PlayerPrefs.SetInt("coinscore", 300);
        PlayerPrefs.SetInt("diamondscore", 7);
        // loadscenenum is static and outlives the test, so the finally puts it back to 1 for later
        // tests, even when an assertion fails.
        LoadingScreen.loadscenenum = 5;
        try
        {
            Shows(Start(4, "wait 0.1\nclick LoadingScreen.startBtn\nshow"), "coins \"300\"", "diamonds \"7\"");
            // img1 must lie between 1 and 362 in y, bg1 between 1 and 184, and bg2 between -184
            // and -1, so none of the bars is still at 0.
            Assert.InRange(At("img1").y, 1, 362);
            Assert.InRange(At("bg1").y, 1, 184);
            Assert.InRange(At("bg2").y, -184, -1);
            // 0.3 s later scene 5, chosen through loadscenenum, has loaded and the player is on
            // screen.
            Assert.NotNull(Line(Play("wait 0.3\nshow"), "player"));
        }
        finally { LoadingScreen.loadscenenum = 1; }
    }

    [Fact]
    public void H1_LoadoutShowsTheSelectedCarAndGun()
    {
        // With car 2 and gun 1 saved, car2 appears once and gun1 twice, and every other car and
        // gun model is absent.
        PlayerPrefs.SetInt("selectcar", 2);
        PlayerPrefs.SetInt("selectgun", 1);
        string s = Start(5, "wait 0.1\nshow");
        Assert.Equal(new[] { 0, 0, 1, 0 }, new[] { "car0", "car1", "car2", "car3" }.Select(c => Count(s, c)));
        Assert.Equal(new[] { 0, 2, 0 }, new[] { "gun0", "gun1", "gun2" }.Select(g => Count(s, g)));
    }

    [Fact]
    public void H2_TiltSteersWithinTheRoadAndThePedalsDriveAndBrake()
    {
        Start(5);
        Assert.Equal(-20, At("0", "wait 0.5").z);                     // still while the guns slide in
        Assert.Equal(250, At("player", "wait 1\ntilt 1\nwait 1").x);
        Assert.Equal(230, At("player", "tilt -1\nwait 2").x);
        // At pedal 1, and again at 0.2, the player's z stays between 9 and 11, while the road
        // object 0 moves, as the checks that follow show.
        Assert.InRange(At("player", "tilt 0\nclick RoadMOvment.setRace 1\nwait 1").z, 9, 11);
        float z = At("player", "click RoadMOvment.setRace 0.2\nwait 1").z, road = At("0", "click RoadMOvment.setRace 0.1").z;
        Assert.InRange(z, 9, 11);
        Assert.Equal(road, At("0", "wait 1").z);
        // Pedal 0.2 and then release move object 0 back by 80 in 0.98 s, equal after rounding to
        // whole units.
        Assert.Equal(road - 80, At("0", "click RoadMOvment.setRace 0.2\nclick RoadMOvment.mouseup\nwait 0.98").z, 0);
    }

    [Fact]
    public void H3_APreviousTriggerLaysAnotherPatchAtTheEnd()
    {
        // Two previous triggers in a row lay only one patch: exactly one of the objects 1 to 4 is
        // on screen, 100 beyond patch 0 in z.
        string s = Start(5, "wait 0.1\ntouch player previous\ntouch player previous\nshow");
        var laid = new[] { "1", "2", "3", "4" }.Where(n => Line(s, n) != null).ToArray();
        Assert.Single(laid);
        Assert.Equal(At("0").z + 100, At(laid[0]).z, 2);
        // Entering and leaving testroad and then touching check removes piece0 and leaves exactly
        // one of piece1 or piece2.
        s = Play("touch player testroad\npart player testroad\ntouch player check\nshow");
        Assert.Null(Line(s, "piece0"));
        Assert.Equal(1, Count(s, "piece1") + Count(s, "piece2"));
        Assert.Equal(25, At("bump(Clone)").z);
        Assert.Null(Line(Play("wait 5\nshow"), "bump(Clone)"));
    }

    [Fact]
    public void H4_HoldingFDestroysTheEnemyCarForCoins()
    {
        // A 2.5 s hold of F must pay 100 coins and show an explosion plus at least one shot
        // effect. The explosion clears within three more seconds.
        string s = Start(5, "key F\nwait 2.5\nkeyup F\nshow");
        Shows(s, "coins \"100\"");
        Assert.NotNull(Line(s, "explosion(Clone)"));
        Assert.NotNull(Line(s, "bulletline(Clone)") ?? Line(s, "flash(Clone)") ?? Line(s, "fire(Clone)"));
        Assert.Null(Line(Play("wait 3\nshow"), "explosion(Clone)"));
    }

    [Fact]
    public void H5_EnemyFireLowersTheBarAndAtZeroTheLevelFails()
    {
        Assert.Contains("fill=0.99", Line(Start(5, "wait 3\nshow"), "healthbar"));
        // The ten hits start after 59 s, when H8 finds the helicopter on screen. Each touch needs
        // a helirocket clone to exist.
        string hits = string.Concat(Enumerable.Repeat("touch helirocket(Clone) player\nwait 0.5\n", 10));
        string s = Play("wait 59\n" + hits + "show");
        // Right after the last hit the failed panel is still hidden. Two seconds later it shows,
        // and gameplay, music and cars are gone.
        Assert.Null(Line(s, "failedpanel"));
        s = Play("wait 2\nshow");
        Assert.NotNull(Line(s, "failedpanel"));
        Assert.Null(Line(s, "gameplay"));
        Assert.Null(Line(s, "music"));
        Assert.Null(Line(s, "cars"));
        Play("click Gamemanager.homebtnclick\nwait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void H6_RammingDestroysTheEnemyAndHurtsThePlayer()
    {
        string s = Start(5, "wait 1\ntouch player enemy(Clone)\nwait 0.1\nshow");
        Shows(s, "coins \"100\"", "healthbar image health fill=0.95");
        Assert.NotNull(Line(Play("touch player leftside\nwait 0.1\nshow"), "spark(Clone)"));
        Assert.Null(Line(Play("part player leftside\nwait 1.1\nshow"), "spark(Clone)"));
        // A rammed van has no gun: the enemy car's gun fires on.
        Shows(Start(5, "wait 1\ntouch player van(Clone)\nwait 5\nshow"), "healthbar image health fill=0.93");
    }

    // A wreck is destroyed once: ramming it again pays nothing and hurts no more.
    [Fact]
    public void ARammedWreckPaysAndHurtsOnce()
    {
        // The two touches come with no wait between them, and coins and health must match those of
        // a single ram.
        string s = Start(5, "wait 1\ntouch player enemy(Clone)\ntouch player enemy(Clone)\nwait 0.1\nshow");
        Shows(s, "coins \"100\"", "healthbar image health fill=0.95");
    }

    [Fact]
    public void H7_RocketsCountDownAndStopWhenOut()
    {
        // Five rockets are all spent: the counter reads 0, five rocket clones exist, and a further
        // second adds none.
        string s = Start(5, "key R\nwait 5.5\nshow");
        Shows(s, "rockets \"0\"");
        Assert.Equal(5, Count(s, "rocket(Clone)"));
        Assert.Equal(5, Count(Play("wait 1\nshow"), "rocket(Clone)"));
    }

    [Fact]
    public void H8_TheHelicopterComesAtSixtySecondsAndRocketsKillIt()
    {
        // At 57.5 s the warning is up and the boss bar reads 0.75. At 60.1 s the helicopter is
        // there and the warning is gone.
        string s = Start(5, "wait 57.5\nshow");
        Shows(s, "warning \"helicopter coming\"", "bossbar image boss health fill=0.75");
        s = Play("wait 2.6\nshow");
        Assert.NotNull(Line(s, "heli(Clone)"));
        Assert.Null(Line(s, "warning"));
        // Two rocket touches kill it, paying 5 diamonds and showing the killed text. Both the
        // helicopter and the text are gone 2.5 s later.
        s = Play("key R\nwait 1.1\nkeyup R\ntouch rocket(Clone) heli(Clone)\ntouch rocket(Clone) heli(Clone)\nshow");
        Shows(s, "diamonds \"5\"", "killed \"helicopter killed\"");
        s = Play("wait 2.5\nshow");
        Assert.Null(Line(s, "heli(Clone)"));
        Assert.Null(Line(s, "killed"));
    }

    [Fact]
    public void H9_PickupsGiveRocketsAndHealth()
    {
        string s = Start(5, "wait 45\nshow");
        Assert.DoesNotContain("fill=1.00", Line(s, "healthbar"));
        // The health box brings the bar back to 1.00, the rocket box lifts rockets from the
        // starting 5 to 10, and both boxes are used up.
        s = Play("touch healthbox(Clone) player\nwait 10\ntouch rocketbox(Clone) player\nshow");
        Shows(s, "healthbar image health fill=1.00", "rockets \"10\"");
        Assert.Null(Line(s, "healthbox(Clone)"));
        Assert.Null(Line(s, "rocketbox(Clone)"));
    }

    [Fact]
    public void H10_TrafficComesBackWhenDestroyed()
    {
        // Both traffic cars are rammed. After 3.1 s the enemy is back at z 300 to 400 and the van
        // at x 248, z 200 to 300.
        Start(5, "wait 1\ntouch player enemy(Clone)\ntouch player van(Clone)\nwait 3.1");
        Assert.InRange(At("enemy(Clone)").z, 300, 400);
        var van = At("van(Clone)");
        Assert.Equal(248, van.x);
        Assert.InRange(van.z, 200, 300);
        Assert.NotEqual(245, At("aicar", "wait 3").x);
    }

    [Fact]
    public void H11_TheHudCountsAndTheLevelHardensAtOneAndTwoMinutes()
    {
        // The HUD starts at 0, 0, 5 and timer 0 with no vpoint2. vpoint2 appears by 60 s, and
        // vpoint3 only by 120 s.
        string s = Start(5, "wait 0.1\nshow");
        Shows(s, "coins \"0\"", "diamonds \"0\"", "rockets \"5\"", "timer \"0\"");
        Assert.Null(Line(s, "vpoint2"));
        s = Play("wait 60\nshow");
        Shows(s, "timer \"60\"");
        Assert.NotNull(Line(s, "vpoint2"));
        Assert.Null(Line(s, "vpoint3"));
        Assert.NotNull(Line(Play("wait 60\nshow"), "vpoint3"));
    }

    [Fact]
    public void H12_PauseExitRetryAndHomeKeepTheRunsTotals()
    {
        PlayerPrefs.SetInt("diamondscore", 7);
        string s = Start(5, "key F\nwait 2.5\nkeyup F\nclick Gamemanager.pusebtnclick\nshow");
        Assert.NotNull(Line(s, "pausepanel"));
        Assert.Null(Line(s, "gameplay"));
        s = Play("click Gamemanager.resumeclick\nkey Escape\nkeyup Escape\nshow");
        Assert.NotNull(Line(s, "exitpanel"));
        Assert.Null(Line(s, "gameplay"));
        Assert.NotNull(Line(Play("click Gamemanager.noclick\nshow"), "gameplay"));
        // Retry shows 0 coins for the new run, yet the first run's 100 are already saved.
        Shows(Play("click Gamemanager.pusebtnclick\nclick Gamemanager.retrybtnclick\nwait 0.1\nshow"), "coins \"0\"");
        Assert.Equal(100, PlayerPrefs.GetInt("coinscore"));
        // A second 100 and then home save 200 coins, keep the 7 diamonds and load scene 0, whose
        // totals then show both.
        Play("key F\nwait 2.5\nkeyup F\nclick Gamemanager.pusebtnclick\nclick Gamemanager.homebtnclick");
        Assert.Equal(new[] { 200, 7, 0 }, new[] { PlayerPrefs.GetInt("coinscore"), PlayerPrefs.GetInt("diamondscore"), Application.loadedLevel });
        Shows(Play("wait 0.1\nclick Selectguns.startbtnclick\nshow"), "totalcoins \"200\"", "totaldiamonds \"7\"");
        Assert.Contains("Application.Quit", Start(5, "key Escape\nclick Gamemanager.yesclick"));
    }

    [Fact]
    public void H13_CamerasFollowAndEffectsGo()
    {
        // After a second of full right tilt, both cameras must sit at exact positions, and the
        // missile must stay below z 300.
        Start(5, "wait 1\ntilt 1\nwait 1");
        Assert.Equal(new Vector3(250, 5, -10), At("maincam"));
        Assert.Equal(new Vector3(245, 3, 20), At("frontcam"));
        Assert.True(At("missile").z < 300);
        Assert.NotNull(Line(Play("key F\nwait 0.04\nshow"), "flash(Clone)"));
        Assert.InRange(Count(Play("wait 2\nshow"), "flash(Clone)"), 0, 2);   // ten shots' flashes, each gone in 0.1 s
    }

    [Fact]
    public void H14_CTakesScreenshotsAndPPausesWithTheFreeCamera()
    {
        // Two C presses save 1.png and 2.png once each and leave picnumber at 3. P then pauses, so
        // the timer stays at 1 while W is held.
        string s = Start(5, "wait 1\nkey C\nkeyup C\nkey C\nkeyup C\nkey P\nkeyup P\nkey W\nwait 1\nkeyup W\nshow");
        Assert.Contains(@"CaptureScreenshot C:\Users\player\Desktop\ScreenShoots\1.png x1", s);
        Assert.Contains(@"CaptureScreenshot C:\Users\player\Desktop\ScreenShoots\2.png x1", s);
        Assert.Equal(3, PlayerPrefs.GetInt("picnumber"));
        Shows(s, "screenshotcam camera", "timer \"1\"");
        // While paused, mouse and W move the free camera along x only: z keeps to two decimals and
        // x grows. A second P turns it off and the timer runs on.
        Vector3 before = At("screenshotcam"), after = At("screenshotcam", "mouse 10 0\nkey W\nwait 0.5\nkeyup W");
        Assert.True(before.z > -20);
        Assert.Equal(before.z, after.z, 2);
        Assert.True(after.x > before.x);
        Shows(Play("key P\nkeyup P\nwait 1\nshow"), "screenshotcam camera(off)", "timer \"2\"");
    }

    [Fact]
    public void HeliRocketsHitHarderOnceTwoHelisHaveCome()
    {
        float Bar() => float.Parse(Line(Play("show"), "healthbar").Split("fill=")[1], System.Globalization.CultureInfo.InvariantCulture);
        float Hit() { float before = Bar(); Play("touch helirocket(Clone) player"); return before - Bar(); }
        // Hits from the first helicopter cost 0.1. After it is killed and 66 s pass, the next
        // helicopter's hits cost 0.2.
        Start(5, "wait 61.5");
        Assert.Equal(0.1f, Hit(), 2);
        Play("key R\nwait 1.1\nkeyup R\ntouch rocket(Clone) heli(Clone)\ntouch rocket(Clone) heli(Clone)\nwait 66");
        Assert.Equal(0.2f, Hit(), 2);
    }
}

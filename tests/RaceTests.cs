// The race (scenes 1 to 3), played as a player would: jobs R1 to R6.
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    [Fact]
    public void R1_SelectedCarAndRocketDriveOnAndTiltWithinTheRoad()
    {
        PlayerPrefs.SetInt("selectcar", 2);
        PlayerPrefs.SetInt("selectrocket", 1);
        var shown = Start(1, "wait 1\nshow player");
        Assert.NotNull(Line(shown, "car2"));
        Assert.Null(Line(shown, "car0"));
        Assert.NotNull(Line(shown, "rocket1"));
        Assert.Null(Line(shown, "rocket0"));
        Assert.Equal(4, Pos(shown, "player").z, 1);
        // The clamp runs before the frame's sideways move: x may pass a bound by one frame's move (0.1).
        Assert.InRange(Pos(Play("tilt 1\nwait 3\nshow player"), "player").x, 251, 251.11f);
        // This run starts from the right bound and tilts left one second longer, so it ends
        // against the lower bound of 238 with the same one-frame overshoot allowance.
        Assert.InRange(Pos(Play("tilt -1\nwait 4\nshow player"), "player").x, 237.89f, 238);
    }

    [Fact]
    public void R2_AICarDrivesOnAheadIsPushedAwaySwervesOrDropsBackThenFiresFromBehind()
    {
        PlayerPrefs.SetInt("bosslevel", 5);
        // With no setRace click the player stays back, so after three seconds the AI car alone has
        // driven past z 20.
        var shown = Start(3, "wait 3\nshow aicar");
        Assert.True(Pos(shown, "aicar").z > 20, "ahead, it drives on");
        shown = Play("click RoadMOvment.setRace 1\nwait 3\nshow aicar");
        Vector3 before = Pos(shown, "aicar");
        // The player catches up, bumps it from the right and below, and lets the car coast past.
        shown = Play("touch player aicar\npart player aicar\nclick RoadMOvment.setRace 0.2\nclick RoadMOvment.mouseup\nwait 0.3\nshow aicar");
        Vector3 pushed = Pos(shown, "aicar");
        // A push only counts when x falls by more than 1; y staying at 5 shows the bump moved the
        // car sideways and not upward.
        Assert.True(pushed.x < before.x - 1, "pushed away from the player");
        Assert.Equal(5, pushed.y, 2);
        Assert.Null(Line(shown, "flash(Clone)"));
        shown = Play("wait 1.5\nshow aicar");
        Vector3 close = Pos(shown, "aicar");
        // The push lowered x, so a rise of more than 2 means it swerved back toward the player; a
        // z fall of more than 1 means it dropped back.
        Assert.True(close.x > pushed.x + 2 || close.z < pushed.z - 1, "close behind, it swerves at the player or drops back");
        shown = Play("wait 2\nshow");
        Assert.NotNull(Line(shown, "flash(Clone)"));
        // A full bar prints fill=1.00, so any other text means a shot landed.
        Assert.NotEqual("playerbar image fill=1.00", Line(shown, "playerbar"));
    }

    [Fact]
    public void R3_EnemyHitsLowerTheBarByModeAndFailTheLevelAtZero()
    {
        // Two hits each; gamemanager.Start sets streetrace=1 in the street race alone, and the sliders move in the others.
        foreach (var (scene, key, value, fill) in new[] { (1, "streetrace", 1, "0.98"), (2, "tournment", 2, "0.90"), (3, "bosslevel", 5, "0.60") })
        {
            // Clearing every key stops the previous mode's key from leaking into this run.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt(key, value);
            var shown = Start(scene, "click RoadMOvment.setRace 1\nwait 2.84\nshow");
            Assert.Equal("playerbar image fill=" + fill, Line(shown, "playerbar"));
            Assert.NotNull(Line(shown, "bullet(Clone)"));
            Assert.NotNull(Line(shown, "spark(Clone)"));
            // The boolean is true for scenes 2 and 3, where the slider must have left 0.00, and
            // false for scene 1, where it must still read 0.00.
            Assert.Equal(scene > 1, Line(shown, "playerslider") != "playerslider slider=0.00");
        }
        // This carries on the last loop run, the boss level at 0.60. One more second of fire must
        // end it with the fail panel.
        var end = Play("wait 1\nshow patch0");
        Assert.NotNull(Line(end, "failpanel"));
        Assert.Null(Line(end, "gameplay"));
        Assert.Null(Line(end, "player"));
        // patch0 holding still for another second shows the road stopped moving after the failure.
        Assert.Equal(Pos(end, "patch0"), Pos(Play("wait 1\nshow patch0"), "patch0"));
    }

    [Fact]
    public void R4_PlayerAtTheFinishPassesTheLevelAndTheAICarThereFailsIt()
    {
        PlayerPrefs.SetInt("currentLevel", 3);
        var shown = Start(1, "wait 1\ntouch finish player\nwait 0.1\nshow");
        Assert.NotNull(Line(shown, "completepanel"));
        Assert.Null(Line(shown, "gameplay"));
        Assert.Null(Line(shown, "aicar"));
        // Passing raises currentLevel by one, from 3 to 4.
        Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
        Play("click gamemanager.homeclick\nwait 0.1");
        Assert.Equal(0, Application.loadedLevel);

        shown = Start(1, "wait 2\ntouch finish aicar\nwait 0.1\nshow aicar");
        Assert.NotNull(Line(shown, "failpanel"));
        Assert.Null(Line(shown, "completepanel"));
        Assert.Null(Line(shown, "player"));
        // The AI car holding its position over a further second shows the race froze. currentLevel
        // is still 4, so failing does not lower it.
        Assert.Equal(Pos(shown, "aicar"), Pos(Play("wait 1\nshow aicar"), "aicar"));
        Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
        Play("click gamemanager.homeclick\nwait 0.1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void R5_PauseResumeRestartAndHome()
    {
        var shown = Start(1, "wait 1\nclick gamemanager.pausebtnclick\nwait 1\nshow player");
        Assert.NotNull(Line(shown, "pausepanel"));
        Assert.Null(Line(shown, "gameplay"));
        // z stays at 4 after a paused second, so time stopped while the pause panel was shown.
        Assert.Equal(4, Pos(shown, "player").z, 2);
        shown = Play("click gamemanager.resumebtnclick\nwait 1\nshow player");
        Assert.Null(Line(shown, "pausepanel"));
        Assert.Equal(8.08f, Pos(shown, "player").z, 2);
        shown = Play("click gamemanager.pausebtnclick\nclick gamemanager.restartclick\nwait 1\nshow player");
        // A restart from pause brings z back to its start value of 4, not 8.08 plus travel.
        Assert.Equal(4, Pos(shown, "player").z, 1);
        // Restarting from the fail panel must also clear that panel and reset the player.
        shown = Play("touch finish aicar\nclick playpanel.restartclick\nwait 1\nshow player");
        Assert.Null(Line(shown, "failpanel"));
        Assert.Equal(4, Pos(shown, "player").z, 1);
        shown = Play("click gamemanager.pausebtnclick\nclick gamemanager.homeclick\nwait 0.1\nshow");
        Assert.Null(Line(shown, "playercar"));
        // Going home from pause must leave timeScale at 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void R6_WreckedAICarComesBackBehindThePlayerAndRacesAgain()
    {
        try
        {
            Start(1, "wait 2");
            // These statics are set directly to play the wreck. The finally block resets them so
            // later tests start clean.
            Cardestroy.end = true;
            var shown = Play("wait 0.1\nshow aicar");
            Assert.NotNull(Line(shown, "explosion(Clone)"));
            Assert.Equal(Pos(shown, "aicar"), Pos(Play("wait 1\nshow aicar"), "aicar"));
            Cardestroy.side = true;
            // Setting side removes the wrecked car from the scene within 1.1 seconds.
            Assert.Null(Line(Play("wait 1.1\nshow"), "aicar"));
            Regenratecar.genrate = true;
            shown = Play("wait 0.1\nshow aicar\nshow player");
            // The regenerated car must appear more than 40 units behind the player. Gameplay stays
            // hidden until the seven seconds after it, when firing resumes.
            Assert.True(Pos(shown, "aicar").z < Pos(shown, "player").z - 40, "back behind the player");
            Assert.Null(Line(shown, "gameplay"));
            shown = Play("wait 7\nshow");
            Assert.NotNull(Line(shown, "gameplay"));
            Assert.NotNull(Line(shown, "flash(Clone)"));
            Assert.NotEqual("playerbar image fill=1.00", Line(shown, "playerbar"));
        }
        finally { Cardestroy.end = Cardestroy.side = Regenratecar.genrate = false; }
    }
}

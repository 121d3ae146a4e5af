// The race scene (1 streetrace, 2 tournament, 3 bossrace; the mode comes from the prefs the menu sets): the player's
// car against the AI car on a straight road to the finish at z 300. The cars ride at y 5 (the player's a little
// lower), where Regenratecar puts the AI car back. carmove drives the player's car at its speed; the pedal
// (RoadMOvment.setRace 1) pushes it on, setRace 0.2 then mouseup lets it coast. The AI car starts 10 ahead, drives
// on while ahead and fires from behind.
using UnityEngine;
using UnityEngine.UI;
using B = Build;

public static class Race
{
    public static void Build()
    {
        // Effects the scripts clone, each removing itself.
        var flash = B.Prefab("flash");
        flash.Add<particledelete>(p => p.destroytime = 0.25f);
        var bullet = B.Prefab("bullet");
        bullet.Add<LineRenderer>();
        bullet.Add<particledelete>(p => p.destroytime = 0.25f);
        var spark = B.Prefab("spark");
        spark.Add<particledestroyspark>();
        var blast = B.Prefab("explosion");
        blast.Add<particledelete>();

        // The HUD: bars, sliders and the pedal; pause, complete and fail panels. playpanel sits on the canvas, which
        // stays on when gamemanager hides the gameplay panel.
        var canvas = B.Ui("canvas");
        canvas.Add<playpanel>();
        var play = B.Ui("gameplay", canvas);
        B.Button("pause", play, "gamemanager.pausebtnclick");
        B.Button("pedal", play, "RoadMOvment.setRace", "RoadMOvment.mouseup");
        Image playerbar = B.Image("playerbar", play), enemybar = B.Image("enemeybar", play);
        Slider playerslider = B.Ui("playerslider", play).Add<Slider>(), enemyslider = B.Ui("enemeyslider", play).Add<Slider>();
        var pause = B.Ui("pausepanel", canvas).Off();
        B.Button("resume", pause, "gamemanager.resumebtnclick");
        B.Button("home", pause, "gamemanager.homeclick");
        B.Button("restart", pause, "gamemanager.restartclick");
        var complete = B.Ui("completepanel", canvas).Off();
        B.Text("title", complete, "Level complete");
        B.Button("replay", complete, "playpanel.restart");
        B.Button("home", complete, "gamemanager.homeclick");
        var fail = B.Ui("failpanel", canvas).Off();
        B.Text("title", fail, "Level failed");
        B.Button("retry", fail, "playpanel.restartclick");
        B.Button("home", fail, "gamemanager.homeclick");

        // The player's car: a rig (body, CARCONTROLL, Regenratecar) holding the car that carmove drives, tagged
        // "player". Each model: body > mounts > two gun points (guns 0..2, each with a muzzle) and a rocket point
        // (rockets 0..2), the chains CARCONTROLL.Start walks. The rig keeps still sideways (tiltspeed 0): carmove
        // steers in the race.
        var rig = B.Obj("playercar", x: 244, y: 4.5f);
        var rigBody = rig.Add<Rigidbody>();
        var player = B.Obj("player", rig, tag: "player");
        player.Box(sx: 2, sy: 3, sz: 4);
        player.Add<Rigidbody>(b => b.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation);
        var anim = player.Add<Animator>();
        var cars = new GameObject[4];
        var rocketpoints = new newgunscritp[4];
        for (int c = 0; c < cars.Length; c++)
        {
            cars[c] = B.Obj("car" + c, player);
            var mounts = B.Obj("mounts", B.Obj("body", cars[c]));
            for (int m = 0; m < 2; m++)
            {
                var gunpoint = B.Obj("gunpoint", mounts, y: 0.5f);
                for (int g = 0; g < 3; g++) B.Obj("muzzle", B.Obj("gun" + g, gunpoint));
            }
            var rocketpoint = B.Obj("rocketpoint", mounts, y: 0.5f);
            rocketpoints[c] = rocketpoint.Add<newgunscritp>(n =>
            {
                n.guns = new GameObject[0];
                n.rocketpoints = new[] { B.Obj("rocket0", rocketpoint), B.Obj("rocket1", rocketpoint), B.Obj("rocket2", rocketpoint) };
            });
        }
        player.Add<carmove>(m =>
        {
            m.car_anim = anim; m.speed = 4; m.tilespeed = 5; m.cars = cars;
            m.gunspoints = new newgunscritp[0]; m.rocketpoints = rocketpoints; m.guns = new GameObject[0];
        });
        rig.Add<CARCONTROLL>(c =>
        {
            c.cars = cars; c.guns = new GameObject[3]; c.Gunpoints = new GameObject[2]; c.roadpatches = new Transform[2];
            c.rg = rigBody; c.car_anim = c.anim = anim; c.tiltspeed = 0;
            c.anim_curve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
        });

        // The road: two patches that RoadMOvment slides back at its speed; the pedal starts in neutral.
        var road = B.Obj("road", y: 3.5f);
        var patches = new[] { B.Obj("patch0", road).transform, B.Obj("patch1", road, z: 100).transform };
        road.Add<RoadMOvment>(r => { r.RoadPatches = patches; r.CurrentState = RoadMOvment.State.nutral; });

        // The AI car, 10 ahead in the left lane, with its gun aimed down the road at the player; oneside is the lane
        // it weaves to.
        var oneside = B.Obj("oneside", x: 241, y: 5);
        var ai = B.Obj("aicar", x: 240, y: 5, z: 10, tag: "enemey");
        var aiBody = ai.Add<Rigidbody>(b => b.mass = 10);
        ai.Box(sx: 2, sy: 2, sz: 4);
        var aiAnim = ai.Add<Animator>();
        B.Obj("tyres", ai).Add<TyersRotate>();
        var gun = B.Obj("enemeygun", ai, z: 1.5f, tag: "enemeygun");
        var pos = B.Obj("gunpos", gun, z: 0.4f);
        gun.Add<EnemeyGun>(g =>
        {
            g.firepoint = flash; g.bullet = bullet; g.hitparticle = spark; g.healthbar = playerbar;
            g.ecar = player; g.pos = pos.transform; g.enemeycar = ai.transform;
        });
        ai.Add<Cardestroy>(d => { d.rg = aiBody; d.explosionparticle = blast; d.car = d.carbody = ai; d.car_anim = aiAnim; d.pcar = player; });
        ai.Add<CarAI>(a =>
        {
            a.anim_curve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.3f, 0));
            a.player = player; a.Ecar = ai; a.destruction = blast; a.rg = aiBody; a.healthbar = enemybar; a.oneside = oneside;
        });
        rig.Add<Regenratecar>(r => { r.recar = ai; r.mainpal = play; });

        // The finish line and the manager of the race's end.
        var finish = B.Obj("finish", x: 244, y: 5, z: 300);
        finish.Box(true, 20, 6, 2);
        finish.Add<Finaldestation>(f => { f.Pcar = player; f.Ecar = ai; });
        B.Obj("gamemanager").Add<gamemanager>(g =>
        {
            g.car = player; g.enemycar = ai; g.gameplaypanel = play; g.pausepanel = pause; g.completepanel = complete;
            g.failpanel = fail; g.playerbar = playerbar; g.enemeybar = enemybar; g.finalpoint = finish;
            g.playerslider = playerslider; g.enemeyslider = enemyslider;
        });
    }
}

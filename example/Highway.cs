// Scene 5 `highway`, the combat level: the player's car on a recycled road, an enemy car that shoots back,
// traffic, pickups, a helicopter boss every minute and the HUD that `Gamemanager` runs.
// The road runs along +z at x 240; the player sits at z 0 and the traffic comes at it from ahead.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class Highway
{
    // An effect that removes itself after `life` seconds.
    static GameObject Fx(string name, float life)
    {
        var g = Prefab(name);
        g.Add<particledelete>(p => p.destroytime = life);
        return g;
    }

    // A traffic car that the player can shoot or ram.
    static GameObject Car(string name, GameObject explosion, GameObject fire)
    {
        var car = Prefab(name, "enemey");
        var rg = car.Add<Rigidbody>(r => r.constraints = RigidbodyConstraints.FreezeRotation);
        car.Box(sx: 2, sz: 4);
        car.Add<EnemyCarDamageManager>(m => { m.explosion = explosion; m.fire = fire; m.rg = rg; });
        car.Add<wase>();
        car.Add<AudioSource>(a => a.enabled = false);
        return car;
    }

    public static void Build()
    {
        GameObject flash = Fx("flash", 0.1f), line = Fx("bulletline", 0.1f), explosion = Fx("explosion", 3), fire = Fx("fire", 3),
            dust = Fx("dust", 2), spark = Prefab("spark");
        line.Add<LineRenderer>();
        spark.Add<particledestroyspark>();

        // The player's car first, so that RoadMOvment's push runs after its steering. It holds the shop's four cars,
        // each with two gun points (sliding in from the sides) holding the three guns.
        var player = Obj("player", x: 240, tag: "player");
        var cars = Obj("cars", player);
        var shop = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            shop[i] = Obj("car" + i, cars);
            var mounts = Obj("mounts", Obj("body", shop[i]), y: 0.5f);
            for (int p = 0; p < 2; p++)
            {
                var point = Obj("gunpoint" + p, mounts, p == 0 ? -1 : 1);
                for (int j = 0; j < 3; j++) Obj("barrel", Obj("gun" + j, point));
            }
            Obj("wheels", shop[i]).Add<TyersRotate>();
        }
        var gun = Obj("gun", player);
        var firepoint = Obj("firepoint", gun, z: 3);
        gun.Add<Gun>(g => { g.firepoint = firepoint; g.muzzleflash = flash; g.bulletline = line; g.hitparticle = spark; g.gundamage = 10; });
        GameObject rocketpos = Obj("rocketpos", player, y: 0.5f, z: 3), right = Obj("rightpoint", player, 1), left = Obj("leftpoint", player, -1);

        // The enemy car, spawned 400 ahead in the player's lane and turned to face it: its gun fires back along the lane.
        var enemy = Car("enemy", explosion, fire);
        var egun = Obj("egun", enemy, tag: "enemeygun");
        var muzzle = Obj("muzzle", egun, z: 3);
        egun.Add<EGun>(g => { g.muzzleflash = flash; g.bulletline = line; g.hitparticle = spark; g.firepoint = muzzle; g.gundamage = 0.5f; });
        Obj("spawner", player, z: 400).Add<newvechilegenrate>(n => n.cars = new[] { enemy });

        // The road: five patches, only the first laid at the start; each has its end, the trigger that lays the next
        // one there, a center trigger and a path trigger, all at y -1, below the guns' rays.
        var road = Obj("road");
        var patches = new Transform[5];
        for (int i = 0; i < 5; i++)
        {
            var patch = Obj(i.ToString(), road, 240, 0, -20);
            patches[i] = patch.transform;
            Obj("end", patch, z: 100);
            Obj("previous", patch, y: -1, z: 10, tag: "previous").Box(true);
            Obj("center", patch, y: -1, z: 50, tag: "center").Box(true);
            Obj("next", patch, y: -1, z: 95).Box(true).gameObject.Add<nextgenratepath>();
            if (i > 0) patch.Off();
        }
        road.Add<RoadMOvment>(r => { r.RoadPatches = patches; r.CurrentState = RoadMOvment.State.nutral; });
        var ground = Obj("ground", x: 240, y: -1, tag: "ground");
        ground.Box(sx: 40, sz: 4000);
        ground.Add<checkparticle>();
        Obj("falto", x: 240, z: -20, tag: "falto").Box(true, 40, 4);
        Obj("leftside", x: 229).Box(true, sz: 4000).gameObject.Add<particlecollision>();
        Obj("rightside", x: 251).Box(true, sz: 4000).gameObject.Add<particlecollison22>();

        // The older road pieces and the marker spawner.
        var pieces = new GameObject[3];
        for (int i = 0; i < 3; i++) pieces[i] = Obj("piece" + i, x: 240, y: -1);
        pieces[1].Off();
        pieces[2].Off();
        var testroad = Obj("testroad", x: 240, y: -1, z: 5);
        testroad.Box(true);
        testroad.Add<testroad>(t => { t.previous = t.pechlyroad = pieces[0]; t.nextgenrated = pieces; });
        Obj("check", testroad).Box(true).gameObject.Add<check>(c => c.current = Prefab("bump"));

        // Traffic: a van on one of three lanes kept on the road, and a car changing lanes ahead.
        var lanes = Obj("lanes", z: 300);
        foreach (float x in new[] { 232f, 236f, 248f }) Obj("lane", lanes, x);
        Obj("traffic").Add<Genratevehicle>(g => { g.vechile = new[] { Car("van", explosion, fire) }; g.lanesalign = new[] { lanes }; });
        var ai = Obj("aicar", x: 245, z: 60);
        ai.transform.rotation = Quaternion.Euler(0, -90, 0);
        ai.Add<AI1>(a => a.speed = 0.6f);

        // The HUD, the pause, failed and exit panels; playpanel sits on the canvas so its flags outlive a pause.
        var canvas = Ui("canvas");
        var gameplay = Ui("gameplay", canvas);
        Text coins = Text("coins", gameplay), diamonds = Text("diamonds", gameplay), rockets = Text("rockets", gameplay), timer = Text("timer", gameplay),
            killed = Text("killed", gameplay, "helicopter killed"), warning = Text("warning", gameplay, "helicopter coming");
        killed.gameObject.Off();
        warning.gameObject.Off();
        var bar = Image("healthbar", gameplay, new Sprite("health"));
        var icon = Image("bossicon", gameplay, new Sprite("heli"), 820, 300);
        var bossbar = Image("bossbar", icon.gameObject, new Sprite("boss health"));
        bossbar.fillAmount = 0;
        Button("pause", gameplay, "Gamemanager.pusebtnclick");
        Button("fire", gameplay, "playpanel.firebutnclick", "playpanel.firebutnup");
        var rocketbtn = Button("rocket", gameplay, "playpanel.rkclick", "playpanel.rkbtnup");
        Button("pedal", gameplay, "RoadMOvment.setRace", "RoadMOvment.mouseup");
        var pause = Ui("pausepanel", canvas).Off();
        Button("resume", pause, "Gamemanager.resumeclick");
        Button("retry", pause, "Gamemanager.retrybtnclick");
        Button("home", pause, "Gamemanager.homebtnclick");
        var failed = Ui("failedpanel", canvas).Off();
        Button("restart", failed, "playpanel.restart");
        Button("home", failed, "Gamemanager.homebtnclick");
        var exit = Ui("exitpanel", canvas).Off();
        Button("yes", exit, "Gamemanager.yesclick");
        Button("no", exit, "Gamemanager.noclick");
        canvas.Add<playpanel>(p => p.rocketbtn = rocketbtn.gameObject);

        var points = new GameObject[5];
        var vehiclepoints = Obj("vehiclepoints", z: 300);
        for (int i = 0; i < 5; i++) points[i] = i < 2 ? Obj("vpoint" + i, vehiclepoints, 232 + 4 * i) : Obj("vpoint" + i, vehiclepoints, 232 + 4 * i).Off();
        Obj("gamemanager").Add<Gamemanager>(g =>
        {
            g.gameplay = gameplay; g.failedpanel = failed; g.pausepanel = pause; g.exitpanel = exit; g.vehiclepoints = points;
            g.cointext = coins; g.diamontext = diamonds; g.rocketnmber = rockets; g.timertext = timer; g.killedtext = killed;
        });

        // The helicopter boss: its first child fires rockets, then bullets, at the player.
        var hrocket = Prefab("helirocket", "RocketHeli");
        hrocket.Add<Rigidbody>();
        hrocket.Add<destroyrocketheli>(d => { d.explosion = explosion; d.dustparticle = dust; d.rocketdamage = 10; });
        var bullet = Prefab("bullet"); // a bullet that misses is gone after 5 s, as one hitting the ground would be
        bullet.Add<Rigidbody>();
        bullet.Add<bulletdestroy>(b => b.damgerate = 1);
        bullet.Add<particledelete>(p => p.destroytime = 5);
        var copter = Prefab("heli", "heli");
        Obj("firepoint", copter, y: -1);
        Obj("bigfan", copter, y: 1, tag: "big").Add<helifansmove>(f => f.speed = 20);
        Obj("smallfan", copter, z: -4, tag: "small").Add<helifansmove>(f => f.speed = 20);
        copter.Add<heli>(h => { h.rocket = hrocket; h.bullets = bullet; h.health = 40; h.speed = 5; });
        copter.Add<helimovement>(m => m.enabled = false);
        Transform p1 = Obj("point1", x: 236, y: 15, z: 80, tag: "point1").transform, p2 = Obj("point2", x: 244, y: 15, z: 80, tag: "point2").transform;
        Obj("heligen").Add<genratehelicaptor>(g =>
        {
            g.helicaptor = copter; g.point = Obj("helipoint", x: 240, y: 15, z: 80).transform; g.genratepoint = Obj("helistart", x: 240, y: 40, z: 400);
            g.bossheli = icon; g.fillbarboss = bossbar; g.warningtext = warning; g.pointsarray = new[] { p1, p2 };
        });

        // Pickups coming down the side lanes.
        var rbox = Prefab("rocketbox");
        rbox.Box(true);
        rbox.Add<rockettrigger>();
        var hbox = Prefab("healthbox");
        hbox.Box(true);
        hbox.Add<healthtigger>();
        Obj("pickups").Add<Rocketgenrate>(r =>
        {
            r.rocketgenrate = rbox; r.rocketpoint = new[] { Obj("rocketpoint", x: 244, z: 200).transform };
            r.healthgenrate = hbox; r.healthpoint = new[] { Obj("healthpoint", x: 236, z: 200).transform };
        });

        // Cameras, music and scenery.
        var cam = Obj("maincam", x: 240, y: 5, z: -10, tag: "MainCamera");
        cam.Add<Camera>();
        cam.Add<smoothfollow>(s => s.target = player.transform);
        var front = Obj("frontcam", x: 245, y: 3, z: 20);
        front.Add<Camera>();
        front.Add<smthfollow>(s => { s.target = player.transform; s.distance = 20; });
        var shot = Obj("screenshotcam", x: 240, y: 10, z: -20);
        shot.Add<Camera>(c => c.enabled = false);
        shot.Add<screenshotcam>();
        var music = Obj("music").Add<AudioSource>();
        Obj("cylinder", x: 260, z: 100).Add<cylindermove>();
        Obj("missile", x: 220, y: 20, z: 300).Add<rocketmovescript>();

        // The player's parts, with what the Inspector would set.
        var rocket = Prefab("rocket", "garirocket");
        rocket.Add<Rigidbody>();
        rocket.Add<destroyrocket>(d => { d.explosion = explosion; d.rocketdamage = 20; });
        player.Add<Rigidbody>(r => r.constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation);
        player.Box(sx: 2, sz: 4);
        player.Add<CARCONTROLL>(c => { c.cars = shop; c.guns = new GameObject[3]; c.Gunpoints = new GameObject[2]; c.roadpatches = new Transform[5]; c.tiltspeed = 20; });
        player.Add<damageplayer>(d =>
        {
            d.explosion = explosion; d.healthbar = bar; d.vehicle = cars; d.sparkparticle = spark; d.particlepoint = new[] { right, left }; d.bgmusic = music;
        });
        player.Add<rocketfire>(r => { r.genraterocket = rocket; r.rocketpos = rocketpos.transform; });
        player.Add<playercollision>();
    }
}

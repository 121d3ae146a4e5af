// Scene 0 `mainmenu`: the showroom cars, the menu camera and the menu's panels, with the fields the Inspector would set.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

public static class Menu
{
    /// <summary>
    /// Objects are created in the order their scripts' Start methods depend on; every canvas panel
    /// except the main panel starts off, and the five canvas scripts are added last, once all their
    /// fields exist.
    /// </summary>
    public static void Build()
    {
        // The showroom: four shop cars, each with child 0 "guns" holding two mounts of three gun models, and a rocket mount.
        // They come first so that the mounts' weaponsoptns.Start (gun 0) runs before SelectgunS.Start shows the saved gun.
        var stand = B.Obj("carstand");
        // cars and rocketpoints are parallel by car index; rocketpoints holds each car's rocket
        // weaponsoptns for GunsSelection.
        var cars = new GameObject[4];
        var rocketpoints = new weaponsoptns[4];
        for (int c = 0; c < 4; c++)
        {
            // Only car 0 stays active because of the Off below, so the stand first shows the first
            // shop car.
            var car = cars[c] = B.Obj("car" + c, stand);
            car.Box(sx: 2, sz: 4);
            car.Add<whichcar>();
            var guns = B.Obj("guns", car, 0, 1);
            for (int m = 0; m < 2; m++)
            {
                // m - 0.5 puts mount 0 at x -0.5 and mount 1 at x 0.5 under guns, which sits at
                // height 1.
                var mount = B.Obj("mount" + m, guns, m - 0.5f);
                // Each gun mount gets three models, model 0 showing, and an empty rocket array, so
                // one script type serves as either a gun mount or a rocket mount.
                mount.Add<weaponsoptns>(w => { w.gunsarray = Models("gun", mount); w.rocketarray = new GameObject[0]; });
            }
            var rockets = B.Obj("rockets", car, 0, 1.2f, -1);
            // The rocket mount is the reverse: no guns and three rocket models, placed at height
            // 1.2 and z -1.
            rocketpoints[c] = rockets.Add<weaponsoptns>(w => { w.gunsarray = new GameObject[0]; w.rocketarray = Models("rocket", rockets); });
            if (c > 0) car.Off();
        }
        // The camera orbits the stand at speed 0.5; camerapoint is not used here but is handed to
        // Selectguns as wapsicamerarotation.
        var camera = B.Obj("camera", null, 0, 2, -6, "MainCamera");
        camera.Add<Camera>();
        camera.Add<CameraRoate>(r => { r.target = stand.transform; r.speed = 0.5f; });
        var camerapoint = B.Obj("camerapoint", null, 0, 1.5f, -4);
        var music = B.Obj("music").Add<AudioSource>();

        var canvas = B.Ui("canvas");
        // The main panel: sound, links, settings and exit (MainM), the left menu (Selectguns), the car and gun shop.
        var main = B.Ui("mainpanel", canvas);
        // The same soundon sprite goes on the sound button's image and into MainM.soundon.
        var soundon = new Sprite("soundon");
        var sound = B.Button("sound", main, "MainM.soundbtnclick");
        sound.gameObject.Add<Image>(i => i.sprite = soundon);
        // Each name wires to MainM.<name>btnclick, so escape becomes MainM.escapebtnclick.
        foreach (var n in new[] { "rate", "share", "facebook", "twiter", "setting", "escape" }) B.Button(n, main, $"MainM.{n}btnclick");
        var left = B.Ui("leftmenu", main);
        B.Button("weapons", left, "Selectguns.weaponsclick");
        B.Button("cars", left, "Selectguns.carbtnclick");
        B.Button("start", left, "Selectguns.startbtnclick");

        // The car shop (Levellock): a lock (child 0: the locked image) and a spec panel per car; the play button opens the levels.
        var shop = B.Ui("selectionpanel", main);
        var diamonds = B.Text("diamonds", shop);
        var locktext = B.Text("locktext", shop, "buy cars with diamonds");
        B.Button("next", shop, "Levellock.nextclick");
        B.Button("back", shop, "Levellock.backbuttonclick");
        B.Button("buycar", shop, "Levellock.vechicleclick");
        var play = B.Button("play", shop, "Levellock.levelbtnclik");
        // carlocks and specs are indexed by car like cars and carprices; only car 0's lock and
        // spec start visible.
        var carlocks = new GameObject[4];
        var specs = new GameObject[4];
        for (int c = 0; c < 4; c++)
        {
            carlocks[c] = B.Ui("carlock" + c, shop);
            B.Image("locked", carlocks[c], new Sprite("lock"));
            specs[c] = Spec("spec" + c, shop, c);
            if (c > 0) { carlocks[c].Off(); specs[c].Off(); }
        }
        // The gun shop (SelectgunS): a card per gun (child 0: its lock) with its equip and equipped buttons.
        var coins = B.Text("coins", shop);
        var shopguns = new GameObject[3];
        // The equip and equipped buttons have no wires, so no click is gated on them, and they
        // start hidden.
        Button[] equip = new Button[3], equipped = new Button[3];
        for (int g = 0; g < 3; g++)
        {
            // The card itself is the button wired to SelectgunS.gunselectclik; all three cards
            // share that one key, so a click is refused only when every card is hidden or off.
            shopguns[g] = B.Button("shopgun" + g, shop, "SelectgunS.gunselectclik").gameObject;
            B.Image("gunlock" + g, shopguns[g], new Sprite("lock"));
            equip[g] = B.Button("equip" + g, shopguns[g]);
            equipped[g] = B.Button("equipped" + g, shopguns[g]);
            equip[g].gameObject.Off();
            equipped[g].gameObject.Off();
        }
        // The price texts repeat prise[1] and prise[2] set below and start hidden.
        var gun1text = B.Text("gun1text", shop, "300");
        var gun2text = B.Text("gun2text", shop, "600");
        gun1text.gameObject.Off();
        gun2text.gameObject.Off();

        // The classic levels (Levellock): the highway is scene 5, so its button passes 5.
        var levels = B.Ui("levelpanel", main).Off();
        B.Button("classic", levels, "Levellock.classicclk");
        var levelgo = B.Button("levelgo", levels, "Levellock.loadselectedlevel");
        B.Button("levelback", levels, "Levellock.levelbackbtn");

        // Exit and settings hang on the canvas, not on the main panel, so they stay visible when
        // the main panel is hidden.
        var exit = B.Ui("exitpanel", canvas).Off();
        B.Button("yes", exit, "MainM.yesclick");
        B.Button("no", exit, "MainM.noclick");
        var setting = B.Ui("settingpanel", canvas).Off();
        B.Button("ok", setting, "MainM.okclick");

        // The weapons view (Selectguns, GunsSelection): primary guns and special rockets, one model of each shown.
        var carandguns = B.Ui("carandguns", canvas).Off();
        // gunpanel is off inside an already inactive carandguns, so opening the weapons view needs
        // both to be turned on.
        var gunpanel = B.Ui("gunpanel", carandguns).Off();
        var primary = B.Button("primary", gunpanel, "Selectguns.primaryclick");
        var special = B.Button("special", gunpanel, "Selectguns.specialclick");
        var primarypanel = B.Ui("primarypanel", gunpanel);
        B.Button("nextgun", primarypanel, "Selectguns.nextbtnclick");
        B.Button("prevgun", primarypanel, "Selectguns.pechybtnclick");
        // buygun and buyrocket start hidden; like equiprocket, they have no wires and are reached
        // only through Selectguns' fields.
        var buygun = B.Button("buygun", primarypanel);
        buygun.gameObject.Off();
        var equipgun = B.Button("equipgun", primarypanel, "Selectguns.equipclick");
        // Three primary gun models with wgun0 shown; the rocket models below follow the same
        // pattern.
        var wguns = Models("wgun", primarypanel);
        var specialpanel = B.Ui("specialpanel", gunpanel).Off();
        B.Button("nextrocket", specialpanel, "Selectguns.rocketnextbtn");
        B.Button("prevrocket", specialpanel, "Selectguns.rocketpechybtn");
        var buyrocket = B.Button("buyrocket", specialpanel);
        buyrocket.gameObject.Off();
        var equiprocket = B.Button("equiprocket", specialpanel);
        B.Button("selectrocket", specialpanel, "GunsSelection.selectrockt");
        var wrockets = Models("wrocket", specialpanel);
        // GunsSelection gets all four car transforms and their rocket mounts, but its two gun
        // point slots are left empty.
        carandguns.Add<GunsSelection>(s =>
        {
            s.carsarray = cars.Select(c => c.transform).ToArray();
            s.Gunpoints = new weaponsoptns[2];
            s.rocketpoints = rocketpoints;
            s.buy = true;
        });

        // The car browser (mainmenucars) on the first three shop cars, with its guns panel sliding in from x -1250.
        var carpanel = B.Ui("carpanel", canvas).Off();
        B.Button("carnext", carpanel, "mainmenucars.nextclick");
        B.Button("carback", carpanel, "mainmenucars.backbuttonclick");
        var carequip = B.Button("carequip", carpanel, "mainmenucars.equipclick");
        var carbuy = B.Button("carbuy", carpanel, "mainmenucars.buybtnclick");
        carbuy.gameObject.Off();
        var weaponbtn = B.Button("weaponbtn", carpanel, "mainmenucars.weaponbtnclick");
        B.Button("select", carpanel, "mainmenucars.slectbtnclick");
        B.Button("close", carpanel, "mainmenucars.backclick");
        // There are only three spec panels, for cars 0 to 2, matching the three cars mainmenucars
        // receives; carspec0 alone is shown.
        var carspex = Enumerable.Range(0, 3).Select(c => c == 0 ? Spec("carspec0", carpanel, 0) : Spec("carspec" + c, carpanel, c).Off()).ToArray();
        // x -1250 is relative to the car panel; this transform is later cast to RectTransform,
        // which Ui always creates.
        var gunspanel = B.Ui("gunspanel", carpanel, -1250);

        // The race modes (LevelViews), with the boss race image, the tournament progress and the totals.
        var modes = B.Ui("modepanel", canvas).Off();
        // There are three side images, side0 to side2, and only side0 stays shown.
        var sides = Enumerable.Range(0, 3).Select(i => B.Image("side" + i, modes, new Sprite("side" + i)).gameObject).ToArray();
        sides[1].Off();
        sides[2].Off();
        B.Button("view", modes, "LevelViews.LevelViewSlelection");
        B.Button("streetrace", modes, "LevelViews.streetraceclick");
        B.Button("tournament", modes, "LevelViews.tournmentraceclick");
        // The boss race button gets its own Image, starting with the locked sprite; BossLocked
        // receives both that image and the unlocked sprite.
        var boss = B.Button("bossrace", modes, "LevelViews.bossraceclick").gameObject;
        var race = boss.Add<Image>(i => i.sprite = new Sprite("bosslocked"));
        boss.Add<BossLocked>(b => { b.Race = race; b.Unlocked = new Sprite("bossunlocked"); });
        var progress = B.Ui("progress", modes);
        // Range(1, 10) yields 1 to 10, so the ten stage images are stage1 to stage10.
        var stages = Enumerable.Range(1, 10).Select(i => B.Image("stage" + i, progress, new Sprite("stage"))).ToArray();
        progress.Add<TournamentProgress>(t => { t.progressBtn = stages; t.played = new Sprite("played"); t.current = new Sprite("current"); });
        var totals = B.Ui("totals", modes);
        var totalcoins = B.Text("totalcoins", totals);
        var totaldiamonds = B.Text("totaldiamonds", totals);
        totals.Add<Levels>(l => { l.cointext = totalcoins; l.diamondtext = totaldiamonds; });
        modes.Add<LevelViews>(l => l.SideImages = sides);

        // The five remaining scripts all share the canvas, so Click finds each one by its type
        // name among the canvas components.
        canvas.Add<MainM>(m =>
        {
            m.soundbtn = sound; m.soundon = soundon; m.soundoff = new Sprite("soundoff"); m.bgmusic = music;
            m.mainpanel = main; m.exitpanel = exit; m.settingpanel = setting;
        });
        canvas.Add<Levellock>(l =>
        {
            l.carscore = diamonds; l.cars = cars; l.carslock = carlocks; l.carsspecix = specs; l.locktext = locktext;
            // Prices follow the car index: car 0 costs 0, car 1 costs 100, and car 3 costs 300.
            l.carprices = new[] { 0, 100, 200, 300 };
            l.selectionpanel = shop; l.levelpanel = levels; l.nextlevelbtn = play; l.levelnext = levelgo;
        });
        canvas.Add<SelectgunS>(s =>
        {
            // prise follows the shop card order: 0 for gun 0, then 300 and 600; gunpoints is two
            // empty slots.
            s.cars = cars; s.gunpoints = new GameObject[2]; s.guns = shopguns; s.prise = new[] { 0, 300, 600 };
            s.gunscore = coins; s.equip = equip; s.equipped = equipped; s.gun1text = gun1text; s.gun2text = gun2text;
        });
        canvas.Add<Selectguns>(s =>
        {
            s.gunsarray = wguns; s.rocketarray = wrockets; s.buy = buygun; s.equip = equipgun; s.rocketbuy = buyrocket;
            s.rocketequip = equiprocket; s.mainpanel = main; s.weaponoptionpanel = gunpanel; s.levelpanel = modes;
            s.gunpanel = gunpanel; s.rocketpanel = specialpanel; s.carpanels = carpanel; s.carandguns = carandguns;
            s.wapsicamerarotation = camerapoint; s.primarypanel = primarypanel; s.specialpanel = specialpanel;
            s.primary = primary; s.special = special;
        });
        canvas.Add<mainmenucars>(m =>
        {
            // carsandpoint is the left menu, and mainmenucars gets only the first three cars,
            // matching carspex.
            m.mainpanel = main; m.carspanels = carpanel; m.carsandpoint = left; m.cars = cars.Take(3).ToArray();
            m.carspex = carspex; m.gunspanel = (RectTransform)gunspanel.transform;
            m.equip = carequip; m.buy = carbuy; m.weaponbtn = weaponbtn;
        });
    }

    // Three models under a mount or panel, the first one shown.
    static GameObject[] Models(string name, GameObject parent) =>
        Enumerable.Range(0, 3).Select(i => i == 0 ? B.Obj(name + i, parent) : B.Obj(name + i, parent).Off()).ToArray();

    // A car's spec panel (specification): its speed and armour bars.
    static GameObject Spec(string name, GameObject parent, int car)
    {
        var g = B.Ui(name, parent);
        var speed = B.Image("speed", g);
        var armour = B.Image("armour", g);
        // Speed rises 0.2 per car and armour falls 0.1, so car 0 gets 0.4 and 0.7, and car 3 gets
        // 1.0 and 0.4.
        speed.fillAmount = 0.4f + 0.2f * car;
        armour.fillAmount = 0.7f - 0.1f * car;
        // specfic keeps the order speed, then armour.
        g.Add<specification>(s => s.specfic = new[] { speed, armour });
        return g;
    }
}

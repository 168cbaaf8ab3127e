using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level 0 as its scene would hold it. Art and sound are blank placeholders that carry only a name.
/// </summary>
public static class Level0
{
    static GameObject asteroid, enemyShot, energyShot, homingShot, explosion, points;
    static GameObject weakGrunt, grunt, heavy, frigate, kamikaze, mine, dumbMine, dragon;

    /// <summary>Makes the prefabs and registers the builder, so Application.LoadLevel(0) rebuilds the level.</summary>
    public static void Register()
    {
        Host.Layers["Hero Weapon"] = 8;
        explosion = Effect("Explosion");
        points = Effect("Points");
        asteroid = Shot(Host.Prefab("Asteroid").AddComponent<Bullet>(), "Bullet");
        asteroid.GetComponent<Bullet>().StayAliveOutOfScreen = true;
        enemyShot = Shot(Host.Prefab("EnemyShot").AddComponent<Bullet>(), "Bullet");
        energyShot = Shot(Host.Prefab("EnergyShot").AddComponent<Bullet>(), "EnergyWeapon");
        homingShot = Shot(Host.Prefab("HomingShot").AddComponent<BulletHoming>(), "Bullet");

        weakGrunt = Enemy<EnemyGrunt>("WeakGrunt", 100, EnemyShip.MoveStates.MOVESTATE_MOVE_STRAIGHT, 1);
        grunt = Enemy<EnemyGrunt>("Grunt", 150, EnemyShip.MoveStates.MOVESTATE_WAVE, 1);
        EnemyGun gun = Child(grunt, "Gun", -1, 0).AddComponent<EnemyGun>();
        gun.transform.localRotation = Quaternion.Euler(0, 270, 0);
        gun.Bullet = enemyShot;
        gun.gun = gun.gameObject;
        heavy = Enemy<EnemyHeavy>("Heavy", 300, EnemyShip.MoveStates.MOVESTATE_ARRAY, 3);
        Turret(heavy, homingShot);
        frigate = Enemy<EnemyFrigate>("Frigate", 500, EnemyShip.MoveStates.MOVESTATE_STOP, 5);
        kamikaze = Enemy<EnemyKamikaze>("Kamikaze", 100, EnemyShip.MoveStates.MOVESTATE_CIRCLE, 1);
        mine = Enemy<EnemyMine>("Mine", 50, EnemyShip.MoveStates.MOVESTATE_STOP, 1);
        mine.GetComponent<EnemyMine>().Collision = true;
        mine.AddComponent<SubtleMove>().RotateDir = new Vector3(0, 0, 1);
        dumbMine = Enemy<EnemyMine>("DumbMine", 50, EnemyShip.MoveStates.MOVESTATE_STOP, 1);
        dumbMine.AddComponent<SubtleMove>().RotateDir = new Vector3(0, 0, 1);

        dragon = Enemy<Boss>("DragonS", 1000, EnemyShip.MoveStates.MOVESTATE_ARRAY, 20);
        Boss boss = dragon.GetComponent<Boss>();
        boss.Directions = new List<Vector3> { new Vector3(0, 0.05f, 0), new Vector3(0, -0.05f, 0) };
        boss.MoveTime = 2;
        boss.bmpDragonPic = Art("DragonIcon");
        boss.DragonGrunt = Sound("DragonGrunt");
        boss.Explode = Sound("Explode");
        boss.ExplosionPoint = Child(dragon, "ExplosionPoint", -2, 0);
        Turret(dragon, energyShot);

        Host.RegisterLevel(0, Build);
    }

    static void Build()
    {
        new GameObject("Easter Egg").AddComponent<Easteregg>();

        GameObject main = Place("Main", 0, 0);
        main.AddComponent<AudioSource>();
        Main m = main.AddComponent<Main>();
        m.AsteroidA = asteroid;
        m.vfxDie = explosion;

        GameObject gui = Place("GuiManager", 0, 0);
        gui.AddComponent<AudioSource>().clip = Sound("MusTitle");
        gui.audio.Play();
        GuiManager g = gui.AddComponent<GuiManager>();
        g.Istate = GuiManager.ScrState.STATE_TITLE;
        g.myGuiSkin = new GUISkin();
        g.bmpBlack = Art("Black");
        g.bmpBackground = Art("Background");
        g.bmpYouWin = Art("YouWin");
        g.bmpControl = Art("ControlsPicture");
        g.bmpSoundOn = Art("Sound On");
        g.bmpSoundOff = Art("Sound Off");
        g.HeadIcon = Art("HeadIcon");
        g.WingIcon = Art("WingIcon");
        g.TailIcon = Art("TailIcon");
        g.bmpJoystickFireArrow = Art("AimMarker");
        g.ButtonSound = Sound("ButtonSound");
        g.MusTitle = gui.audio.clip;
        g.MusGameplay = Sound("MusGameplay");
        g.MusBoss = Sound("MusBoss");
        g.MusDeath = Sound("MusDeath");

        GameObject cam = Place("Main Camera", 0, 0);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -30);
        cam.AddComponent<Camera>();
        CameraScript scroll = cam.AddComponent<CameraScript>();
        scroll.direction = new Vector2(1, 0);
        scroll.speed = new Vector2(5, 5);

        GameObject ship = Place("HeroShip", 0, 0);
        ship.tag = "Player";
        ship.AddComponent<Rigidbody>();
        ship.AddComponent<Collider>();
        ship.AddComponent<AudioSource>();
        HeroShip hero = ship.AddComponent<HeroShip>();
        hero.speed = 10;
        hero.OrbitLimit = 3;
        hero.Head = Part(ship, "Head");
        hero.Tail = Part(ship, "Tail");
        hero.Wings = Part(ship, "Wings");
        hero.DreamCar = Part(ship, "DreamCar");
        hero.DreamCar.renderer.enabled = false;
        hero.Shield = Child(ship, "Shield", 0, 0);
        hero.Shield.AddComponent<Shield>();
        hero.Shield.AddComponent<ParticleSystem>();
        hero.Shield.AddComponent<Collider>().isTrigger = true;
        hero.VFXDie = explosion;
        hero.VFXLoseWing = explosion;
        hero.VFXLoseTail = explosion;
        hero.Catching = Sound("Catching");
        hero.ReleaseMe = Sound("ReleaseMe");
        hero.Death = Sound("Death");
        hero.Hit = Sound("Hit");

        Place("Debug", 0, 0).AddComponent<DebugFunctions>();
        Place("Begin Waypoint", 0, 0);
        Place("Half Mid Waypoint", 235, 0);
        Place("Middle Waypoint", 470, 0);
        Place("Half end Waypoint", 705, 0);
        Place("End Waypoint", 940, 0);

        GameObject tutorialMine = Place("Tutorial Mine", 15, 0);
        tutorialMine.AddComponent<PlotDumbMine>();
        tutorialMine.AddComponent<Collider>();

        WaveTrigger wave = Wave("Wave 1", 60);
        wave.WeakGruntSpawn = 3;
        wave.GruntSpawn = 2;
        wave = Wave("Wave 2", 150);
        wave.HeavySpawn = 2;
        wave.KamikazeSpawn = 3;
        wave = Wave("Wave 3", 300);
        wave.FriagteSpawn = 1;
        wave.MineSpawn = 2;
        Trigger("Checkpoint 1", 315).AddComponent<TrigCheckpoint>().StopState = 1;
        wave = Wave("Wave 4", 500);
        wave.DumbMineSpawn = 3;
        wave.GruntSpawn = 3;
        wave = Wave("Wave 5", 695);
        wave.FriagteSpawn = 1;
        wave.HeavySpawn = 1;
        Trigger("Checkpoint 2", 710).AddComponent<TrigCheckpoint>().StopState = 2;
        BossTrigger bossTrigger = Trigger("Boss Trigger", 940).AddComponent<BossTrigger>();
        bossTrigger.TagToAffect = "Player";
        bossTrigger.BossSpawn = 1;
        bossTrigger.Boss = dragon;
        bossTrigger.DragonRoar = Sound("DragonRoar");
    }

    static Texture2D Art(string name)
    {
        return new Texture2D { name = name };
    }

    static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }

    static GameObject Place(string name, float x, float y)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Part(GameObject ship, string name)
    {
        GameObject g = Child(ship, name, 0, 0);
        g.AddComponent<Renderer>();
        return g;
    }

    static GameObject Effect(string name)
    {
        GameObject g = Host.Prefab(name);
        g.AddComponent<DestroyMyself>().lifeTime = 1;
        return g;
    }

    static GameObject Shot(Bullet bullet, string tag)
    {
        bullet.gameObject.tag = tag;
        bullet.speed = 0.3f;
        bullet.lifetime = 5;
        bullet.vfxDie = explosion;
        bullet.MeteorExplodeSFX = Sound("MeteorExplode");
        bullet.gameObject.AddComponent<Rigidbody>();
        bullet.gameObject.AddComponent<Collider>();
        return bullet.gameObject;
    }

    static GameObject Enemy<T>(string name, int score, EnemyShip.MoveStates moves, float hp) where T : EnemyShip, new()
    {
        GameObject g = Host.Prefab(name);
        g.tag = "Enemy";
        g.AddComponent<Rigidbody>();
        g.AddComponent<Collider>();
        T e = g.AddComponent<T>();
        e.TagToDestroy = "Player";
        e.ScoreValue = score;
        e.iMoveState = moves;
        e.MaxHp = hp;
        e.Directions = new List<Vector3> { new Vector3(-0.1f, 0, 0), new Vector3(0, 0.1f, 0), new Vector3(-0.1f, 0, 0), new Vector3(0, -0.1f, 0) };
        e.Stop = 2;
        e.VFXDie = explosion;
        e.VFXPoints = points;
        e.Clang = Sound("Clang");
        e.bmpHealthbarBKG = Art("HealthBarBack");
        e.bmpHealthbarCurrent = Art("HealthBar");
        return g;
    }

    static void Turret(GameObject ship, GameObject bullet)
    {
        GunType turret = Child(ship, "Turret", -1, 0).AddComponent<GunType>();
        turret.transform.localRotation = Quaternion.Euler(0, 270, 0);
        turret.Bullet = bullet;
        turret.RotationMin = 0;
        turret.RotationMax = 60;
        turret.TimeBetweenBullets = 0.5f;
        turret.TimeBetweenBursts = 2;
    }

    static GameObject Trigger(string name, float x)
    {
        GameObject g = Place(name, x, 0);
        g.tag = "Spawner";
        g.AddComponent<Collider>().isTrigger = true;
        return g;
    }

    static WaveTrigger Wave(string name, float x)
    {
        WaveTrigger wave = Trigger(name, x).AddComponent<WaveTrigger>();
        wave.TagToAffect = "Player";
        wave.WeakGrunt = weakGrunt;
        wave.Grunt = grunt;
        wave.Heavy = heavy;
        wave.Frigate = frigate;
        wave.Kamikaze = kamikaze;
        wave.Mine = mine;
        wave.DumbMine = dumbMine;
        return wave;
    }
}

/*
 * Gameplay tests that drive a running scene through the Fixture base class. Each test spawns
 * prefabs, advances frames with Play waits or Host.Frame, and forces contacts with Host.Touch. It
 * then checks positions, scores, UI state and which objects are gone. Most tests call ToGameplay
 * first and reach prefabs through Wave and Main.Instance, so the asserted numbers depend on those
 * scene objects and on how far things move per wait. Destroyed objects are detected with Unity's
 * overloaded == null check on the kept reference.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Fixture
{
    /// <summary>
    /// Enemy bullet prefab taken from the Grunt prefab's EnemyGun; Homing below takes the Heavy's
    /// GunType bullet instead.
    /// </summary>
    static GameObject Shot { get { return Wave.Grunt.GetComponentInChildren<EnemyGun>().Bullet; } }
    static GameObject Homing { get { return Wave.Heavy.GetComponentInChildren<GunType>().Bullet; } }

    /// <summary>
    /// Spawns an enemy and runs one frame before returning the component, so later edits to fields
    /// such as WaitUntil or Hp land on an enemy that has already had a frame.
    /// </summary>
    static T Enemy<T>(GameObject prefab, float x, float y)
    {
        GameObject enemy = Spawn(prefab, x, y);
        Host.Frame();
        return enemy.GetComponent<T>();
    }

    [Fact]
    public void J13_AsteroidsComeAheadOfTheShipFacingIt()
    {
        Play("click Start", "click Start");
        // The loop stops at the first frame an asteroid exists or after 200 frames; the range then
        // requires it to appear between 48 and 151 frames after the second Start click.
        int frames = 0;
        while (GameObject.Find("Asteroid(Clone)") == null && frames++ < 200) Host.Frame();
        Assert.InRange(frames, 48, 151);
        Transform rock = GameObject.Find("Asteroid(Clone)").transform;
        Assert.Equal(30, rock.position.y);
        Assert.InRange(rock.position.x, 3, 43);
        Assert.InRange(rock.localScale.x, 16, 26);
        Vector3 toShip = Ship.transform.position - rock.position;
        toShip.Normalize();
        // A dot product above 0.999 means the rock's forward axis is within about 2.6 degrees of
        // the direction to the ship.
        Assert.True(Vector3.Dot(rock.TransformDirection(Vector3.forward), toShip) > 0.999f);
        Assert.InRange(Main.Instance.AsteroidTimer, 1, 5);
    }

    [Fact]
    public void J14_ShotFliesEndsOffScreenAndHurtsTheShip()
    {
        ToGameplay();
        // Turned toward negative x, this shot starting at x 0 ends at -0.3 after one wait, so it
        // covers 0.3 units per wait.
        GameObject shot = Spawn(Shot, 0, 5);
        shot.transform.rotation = Quaternion.LookRotation(new Vector3(-1, 0, 0));
        // The shot and the asteroid share x 100, but only the shot is removed, so the off-screen
        // removal belongs to shots and not to every object.
        GameObject far = Spawn(Shot, 100, 0), rock = Spawn(Main.Instance.AsteroidA, 100, 0);
        Play("wait 1");
        Assert.Equal(-0.3f, shot.transform.position.x, 4);
        Assert.True(far == null);
        Assert.False(rock == null);
        // Touching the ship must hide its wings and remove the shot.
        Host.Touch(shot, Ship.gameObject);
        Play("wait 1");
        Assert.False(Ship.Wings.renderer.enabled);
        Assert.True(shot == null);
    }

    [Fact]
    public void Shot_EveryEndingLeavesTheCaughtList()
    {
        ToGameplay();
        Play("hold Fire1");
        // Both shots are made while Fire1 is held. One runs out its 0.01 lifetime, leaving one
        // explosion, and the other hits a grunt. The caught list must be empty after both endings.
        GameObject old = HeroShot(), hitter = HeroShot();
        old.GetComponent<Bullet>().lifetime = 0.01f;
        Play("wait 1");
        Assert.True(old == null);
        Assert.Equal(1, Count("Explosion(Clone)"));
        Host.Touch(hitter, Spawn(Wave.WeakGrunt, 5, 0));
        Assert.Empty(Ship.arSatellite);
    }

    [Fact]
    public void J15_HomingShotSteersThenStopsWhenCaughtOrTargetGone()
    {
        ToGameplay();
        Play("hold Fire1");
        GameObject seeker = Spawn(Homing, 0, 10);
        Play("wait 1");
        // Starting at y 10, the homing shot drops to 9.7 in one wait, so it is steering down
        // toward the ship.
        Assert.Equal(9.7f, seeker.transform.position.y, 3);
        Ship.AddToOrbit(seeker);
        Play("wait 1");
        Assert.False(seeker.GetComponent<BulletHoming>().bHoming);
        GameObject grunt = Spawn(Wave.WeakGrunt, 20, 0), lost = Spawn(Homing, 10, 10);
        // Retargeted at enemies, this shot must still be removed within two waits once the grunt,
        // its only target, is destroyed.
        lost.GetComponent<Bullet>().TagToDestroy = "Enemy";
        Play("wait 1");
        Object.Destroy(grunt);
        Play("wait 2");
        Assert.True(lost == null);
    }

    [Fact]
    public void J16_EnemyWaitsMovesFreezesDiesAndRams()
    {
        ToGameplay();
        EnemyShip grunt = Enemy<EnemyShip>(Wave.WeakGrunt, 10, 0);
        // With WaitUntil at 0.09, the grunt stays at x 10 through five waits and has moved to 9
        // after ten more.
        grunt.WaitUntil = 0.09f;
        Play("wait 5");
        Assert.Equal(10, grunt.transform.position.x, 3);
        Play("wait 10");
        Assert.Equal(9, grunt.transform.position.x, 3);
        // P toggles pause, and the position must not change over ten waits until the second tap.
        Play("tap P");
        Vector3 paused = grunt.transform.position;
        Play("wait 10");
        Assert.Equal(paused, grunt.transform.position);
        Play("tap P");
        Host.Touch(HeroShot(), grunt.gameObject);
        Play("wait 1");
        // Killing the grunt with a hero shot scores 100 and leaves one Points popup.
        Assert.Equal(100, Gui.scorecount);
        Assert.Equal(1, Count("Points(Clone)"));
        Assert.Equal(2, Count("Explosion(Clone)")); // the shot's and the enemy's
        // A grunt spawned on the ship rams it: the wings hide at once and the grunt is gone a wait
        // later.
        Host.Touch(Spawn(Wave.WeakGrunt, 0, 0), Ship.gameObject);
        Assert.False(Ship.Wings.renderer.enabled);
        Play("wait 1");
        Assert.Equal(0, Count("WeakGrunt(Clone)"));
    }

    [Fact]
    public void EnemyPatterns_ArrayStopWaveAndCircle()
    {
        ToGameplay();
        // Stopping the scroll keeps world positions fixed, so each movement pattern can be read
        // directly.
        Scroll.bMoveForward = false;
        Transform heavy = Spawn(Wave.Heavy, 10, 0).transform, mine = Spawn(Wave.DumbMine, 10, 5).transform;
        Transform grunt = Spawn(Wave.Grunt, 10, -5).transform, kamikaze = Spawn(Wave.Kamikaze, 30, 0).transform;
        // Zeroing RotateDir separates the mine's travel from its spin.
        mine.GetComponent<SubtleMove>().RotateDir = Vector3.zero;
        Play("wait 51");
        Assert.Equal(new Vector3(7.5f, 2.5f, 0), heavy.position);
        Play("wait 100");
        Vector3 stopped = mine.position;
        Assert.InRange(stopped.x, -0.15f, 0.15f);
        Assert.InRange(grunt.position.y, -5, -3.6f);
        // The kamikaze's distance to the ship must be unchanged ten waits later, so it circles at
        // a fixed radius under 20.
        float distance = Vector3.Distance(kamikaze.position, Ship.transform.position);
        Play("wait 10");
        Assert.Equal(stopped, mine.position);
        Assert.Equal(distance, Vector3.Distance(kamikaze.position, Ship.transform.position), 3);
        Assert.True(distance < 20);
    }

    [Fact]
    public void J17_HeavyTakesHpAndFrigateStartsTheCamera()
    {
        ToGameplay();
        EnemyShip heavy = Enemy<EnemyShip>(Wave.Heavy, 10, 0);
        Host.Touch(HeroShot(), heavy.gameObject);
        Host.Touch(HeroShot(), heavy.gameObject);
        // Two hits leave Hp 1, so the heavy starts at 3 and the third hit kills it.
        Assert.Equal(1, heavy.Hp);
        Host.Touch(HeroShot(), heavy.gameObject);
        Play("wait 1");
        Assert.True(heavy == null);
        Assert.Equal(300, Gui.scorecount);
        EnemyShip frigate = Enemy<EnemyShip>(Wave.Frigate, 10, 0);
        // The scroll is parked at x 315 and stopped. Killing the frigate must restart it and move
        // it on at once by 0.25, to 315.25.
        Scroll.transform.position = new Vector3(315, 0, -30);
        Scroll.bMoveForward = false;
        frigate.Hp = 1;
        Host.Touch(HeroShot(), frigate.gameObject);
        Assert.True(Scroll.bMoveForward);
        Assert.Equal(315.25f, Scroll.transform.position.x);
    }

    [Fact]
    public void J18_MineHurtsShipAndKamikazeIsFlungForward()
    {
        ToGameplay();
        EnemyShip mine = Enemy<EnemyShip>(Wave.Mine, 5, 0);
        Host.Touch(mine.gameObject, Ship.gameObject);
        Play("wait 1");
        Assert.False(Ship.Wings.renderer.enabled);
        Assert.True(mine == null);
        Play("hold Fire1");
        EnemyShip kamikaze = Enemy<EnemyShip>(Wave.Kamikaze, 3, 0);
        // Touching the Shield while Fire1 is held catches the kamikaze, parents it to the ship and
        // adds it to arSatellite.
        Play("touch Kamikaze(Clone), Shield", "wait 5");
        Assert.Contains(kamikaze, Ship.arSatellite);
        Assert.Equal(Ship.transform, kamikaze.transform.parent);
        Play("mouse 800 300", "release Fire1");
        Vector3 at = kamikaze.transform.position;
        Play("wait 1");
        // After the release, the kamikaze's step in one wait equals Time.fixedDeltaTime.
        Assert.Equal(Time.fixedDeltaTime, Vector3.Distance(at, kamikaze.transform.position), 3);
    }

    [Fact]
    public void MineCollisionRule_BothWays()
    {
        ToGameplay();
        EnemyShip careful = Enemy<EnemyShip>(Wave.Mine, 5, 0), dumb = Enemy<EnemyShip>(Wave.DumbMine, 5, 5);
        EnemyShip grunt = Enemy<EnemyShip>(Wave.WeakGrunt, 5, -5);
        // The Mine variant survives touching a grunt or an enemy shot. The DumbMine below destroys
        // both itself and the grunt, and that contact leaves the score at 150.
        Host.Touch(careful.gameObject, grunt.gameObject);
        Host.Touch(careful.gameObject, Spawn(Shot, 5, 0));
        Play("wait 1");
        Assert.False(careful == null || grunt == null);
        Host.Touch(dumb.gameObject, grunt.gameObject);
        Play("wait 1");
        Assert.True(dumb == null && grunt == null);
        Assert.Equal(150, Gui.scorecount);
    }

    [Fact]
    public void J19_GunEverySecondAndTurretSweepsOnlyOnScreen()
    {
        ToGameplay();
        Enemy<EnemyShip>(Wave.Grunt, 10, 0).WaitUntil = 100;
        // The long wait keeps the grunt still; its gun must not fire within 45 waits but must fire
        // once by 55.
        Play("wait 45");
        Assert.Equal(0, Count("EnemyShot(Clone)"));
        Play("wait 10");
        Assert.Equal(1, Count("EnemyShot(Clone)"));
        Transform near = Spawn(Wave.Heavy, 10, 0).GetComponentInChildren<GunType>().transform;
        Transform far = Spawn(Wave.Heavy, 60, 0).GetComponentInChildren<GunType>().transform;
        // Only the turret on the heavy at x 10 sweeps, to about 36 degrees, while the one at x 60
        // stays at 0. The single homing shot therefore comes from the near heavy.
        Play("wait 30");
        Assert.InRange(near.localRotation.eulerAngles.x, 35, 37);
        Assert.Equal(0, far.localRotation.eulerAngles.x);
        Assert.Equal(1, Count("HomingShot(Clone)"));
        Play("wait 150");
        Assert.InRange(Count("HomingShot(Clone)"), 2, 4);
    }

    [Fact]
    public void J20_WaveSpawnsItsFormationOnce()
    {
        ToGameplay();
        // Touches from an asteroid or from Main do not start the wave. The first HeroShip touch
        // spawns two heavies and three kamikazes, and the repeat touch adds none.
        Play("touch Asteroid, Wave 2", "touch Main, Wave 2");
        Assert.Equal(0, Count("Heavy(Clone)"));
        Play("touch HeroShip, Wave 2", "touch HeroShip, Wave 2");
        Assert.Equal(2, Count("Heavy(Clone)"));
        Assert.Equal(3, Count("Kamikaze(Clone)"));
        Assert.Equal(-9, GameObject.Find("Heavy(Clone)").transform.position.y);
        Assert.Equal(-15, GameObject.Find("Kamikaze(Clone)").transform.position.y);
        Assert.InRange(GameObject.Find("Kamikaze(Clone)").GetComponent<EnemyShip>().WaitUntil, -0.1f, 2);
    }

    [Fact]
    public void J21_CameraScrollsCarryingTheShipAndHoldsAtStops()
    {
        ToGameplay();
        Play("wait 50");
        // The scroll starts at 0.25, as the stop test shows, so 50 waits add 5 units, 0.1 per
        // wait, and the ship is carried to x 5 with it.
        Assert.Equal(5.25f, Scroll.transform.position.x, 2);
        Assert.Equal(5, Ship.transform.position.x, 2);
        Scroll.transform.position = new Vector3(315.1f, 0, -30);
        Play("wait 50");
        // Just past the 315 stop the scroll holds. MoveForward then adds 0.25 and 50 more waits
        // add 5, giving 315.1 + 0.25 + 5 = 320.35.
        Assert.Equal(315.1f, Scroll.transform.position.x, 3);
        Scroll.MoveForward();
        Play("wait 50");
        Assert.Equal(320.35f, Scroll.transform.position.x, 2);
    }

    [Fact]
    public void CameraStop_ResumesAfter25sOnlyUpTo960()
    {
        ToGameplay();
        Scroll.bMoveForward = false;
        // Stopped at its 0.25 start, the scroll is still there after 1249 waits and has moved
        // after 3 more, so it resumes between those counts.
        Play("wait 1249");
        Assert.Equal(0.25f, Scroll.transform.position.x);
        Play("wait 3");
        Assert.True(Scroll.transform.position.x > 0.25f);
        // Past 960 a stop is not resumed, even after 1300 waits.
        Scroll.transform.position = new Vector3(961, 0, -30);
        Scroll.bMoveForward = false;
        Play("wait 1300");
        Assert.Equal(961, Scroll.transform.position.x);
    }

    [Fact]
    public void J22_CheckpointRecordsOnceForTheShipOnly()
    {
        ToGameplay();
        // A wave object touching the checkpoint records nothing. Only the HeroShip touch sets
        // CheckPoint, sets both stop states to 1 and disables the trigger collider.
        Play("touch Wave 1, Checkpoint 1");
        Assert.Equal(Vector3.zero, Ship.CheckPoint);
        Play("touch HeroShip, Checkpoint 1");
        Assert.Equal(new Vector3(315, 0, 0), Ship.CheckPoint);
        Assert.Equal(1, Ship.LastCheckpointStopState);
        Assert.Equal(1, Scroll.StopState);
        Assert.False(GameObject.Find("Checkpoint 1").collider.enabled);
    }

    [Fact]
    public void J23_BossSpawnsOnceDrawsHealthAndTakesHits()
    {
        ToGameplay();
        // The first ship touch spawns the boss at (977, 4, 0); the second touch must not add
        // another.
        Play("touch HeroShip, Boss Trigger");
        GameObject boss = GameObject.Find("DragonS(Clone)");
        Assert.Equal(new Vector3(977, 4, 0), boss.transform.position);
        Play("touch HeroShip, Boss Trigger");
        Assert.Equal(1, Count("DragonS(Clone)"));
        Assert.Equal("MusBoss", Gui.audio.clip.name);
        Assert.True(Ship.bCheckpoint);
        Assert.EndsWith("HealthBarBack|HealthBar|DragonIcon", Shown);
        Host.Touch(HeroShot(), boss);
        // One hero shot takes the boss from 20 to 19 Hp.
        Assert.Equal(19, boss.GetComponent<Boss>().Hp);
    }

    [Fact]
    public void BossDeath_AtExactlyZeroClearsShotsBelow3000NoUnlock()
    {
        ToGameplay();
        Play("touch HeroShip, Boss Trigger");
        GameObject boss = GameObject.Find("DragonS(Clone)"), shot = Spawn(Shot, 5, 0);
        Vector3 point = boss.GetComponent<Boss>().ExplosionPoint.transform.position;
        // With Hp 2, the first hit leaves the game in gameplay and the second hit ends it exactly
        // at zero.
        boss.GetComponent<Boss>().Hp = 2;
        Gui.scorecount = 1999;
        Host.Touch(HeroShot(), boss);
        Assert.Equal(GuiManager.ScrState.STATE_GAMEPLAY, Gui.Istate);
        Host.Touch(HeroShot(), boss);
        Play("wait 1");
        Assert.True(boss == null && shot == null);
        Assert.Equal(GuiManager.ScrState.STATE_PRE_PLAYERWIN, Gui.Istate);
        // The score rises from 1999 to 2999, below 3000, so bDreambot3000 must stay false. The
        // enemy shot spawned earlier is cleared along with the boss.
        Assert.Equal(2999, Gui.scorecount);
        Assert.Contains(Host.Live(), g => g.name == "Explosion(Clone)" && g.transform.position == point);
        Assert.False(Easteregg.Instance.bDreambot3000);
    }

    [Fact]
    public void J27_EffectsExpireAndMinesSway()
    {
        GameObject effect = Spawn(Main.Instance.vfxDie, 0, 0);
        // The death effect outlives 49 waits and is gone after 2 more.
        Play("wait 49");
        Assert.False(effect == null);
        Play("wait 2");
        Assert.True(effect == null);
        Transform mine = Spawn(Wave.Mine, 5, 0).transform;
        Play("wait 1");
        // The mine's z rotation is 1 after one wait and 351, that is -9, after ten more, so it has
        // swung the other way.
        Assert.Equal(1, mine.rotation.eulerAngles.z, 3);
        Play("wait 10");
        Assert.Equal(351, mine.rotation.eulerAngles.z, 3);
    }
}

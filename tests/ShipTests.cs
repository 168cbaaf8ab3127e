/*
 * Covers the hero ship: stick movement, catching and flinging with the shield, damage and death,
 * the debug and Dreambot options, and restarting after game over. Hit spawns the first wave
 * grunt's bullet at the origin and touches the ship with it. Kill first sets Istate to 2 so that
 * this bullet is fatal. Tests reach gameplay through ToGameplay and then drive frames and input
 * with Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShipTests : Fixture
{
    static GameObject EnemyShot { get { return Wave.Grunt.GetComponentInChildren<EnemyGun>().Bullet; } }

    static void Hit()
    {
        Host.Touch(Spawn(EnemyShot, 0, 0), Ship.gameObject);
    }

    static void Kill()
    {
        // Istate 2 is taken as the state after wings and tail are lost, so the next hit kills.
        Ship.Istate = 2;
        Hit();
    }

    [Fact]
    public void J9_AxesSetVelocityOnlyWithKeysOnAndUnpaused()
    {
        ToGameplay();
        Ship.KeysEnabled = false;
        Play("axis Horizontal 1");
        Assert.Equal(Vector3.zero, Ship.rigidbody.velocity);
        Ship.KeysEnabled = true;
        Play("axis Vertical -0.5", "wait 9");
        // Axis values scale by 10, so Horizontal 1 (still held from before) and Vertical -0.5 give
        // (10, -5, 0); pausing then keeps that velocity even when Horizontal drops to 0.
        Assert.Equal(new Vector3(10, -5, 0), Ship.rigidbody.velocity);
        Assert.Equal(-1f, Ship.transform.position.y, 3);
        Assert.Equal(0, Ship.transform.position.z);
        Play("tap P", "axis Horizontal 0");
        Assert.Equal(new Vector3(10, -5, 0), Ship.rigidbody.velocity);
    }

    [Fact]
    public void J10_ShieldCatchesCirclesAndFlings()
    {
        ToGameplay();
        Play("hold Fire1");
        Assert.True(Ship.Shield.activeSelf);
        GameObject rock = Spawn(Main.Instance.AsteroidA, 3, 0);
        Play("touch Asteroid(Clone), Shield");
        Assert.Same(Ship.transform, rock.transform.parent);
        Assert.Equal("HeroWeapon", rock.tag);
        Assert.Equal(8, rock.layer);
        // The shield's particle alpha falls by a third for each caught object: one gives 2/3,
        // three give 0, and release restores 1.
        Assert.Equal(2 / 3f, Ship.Shield.GetComponent<ParticleSystem>().startColor.a, 4);
        Vector3 before = rock.transform.position - Ship.transform.position;
        Play("wait 3");
        Vector3 after = rock.transform.position - Ship.transform.position;
        Assert.NotEqual(before, after);
        // Orbiting turns the offset but keeps its length.
        Assert.Equal(before.magnitude, after.magnitude, 3);
        Play("mouse 800 300", "release Fire1");
        Assert.Empty(Ship.arSatellite);
        Assert.Null(rock.transform.parent);
        Assert.Equal(0.5f, rock.GetComponent<Bullet>().speed);
        Assert.Equal(3f, rock.GetComponent<Bullet>().lifetime, 1);
        Vector3 aim = new Vector3(Scroll.transform.position.x + 23.09f, 0, 0) - rock.transform.position;
        aim.Normalize();
        // A dot product above 0.99 means the flung rock points within about 8 degrees of the point
        // 23.09 ahead of the camera's x at y 0.
        Assert.True(Vector3.Dot(rock.transform.TransformDirection(Vector3.forward), aim) > 0.99f);
        Assert.Equal(1, Ship.Shield.GetComponent<ParticleSystem>().startColor.a);
    }

    [Fact]
    public void Catch_StopsAtOrbitLimitRefusesEnergyAndTakesKamikaze()
    {
        ToGameplay();
        GameObject energy = GameObject.Find("Boss Trigger").GetComponent<BossTrigger>().Boss.GetComponentInChildren<GunType>().Bullet;
        Ship.AddToOrbit(Spawn(energy, 3, 0));
        // The boss's energy bullet cannot be caught, but a kamikaze can; it is retagged Player and
        // counts toward the limit of three, so the fourth shot stays a Bullet.
        Assert.Empty(Ship.arSatellite);
        GameObject kamikaze = Spawn(Wave.Kamikaze, 3, 0);
        Ship.AddToOrbit(kamikaze);
        Assert.Equal("Player", kamikaze.tag);
        HeroShot();
        HeroShot();
        GameObject fourth = HeroShot();
        Assert.Equal(3, Ship.arSatellite.Count);
        Assert.Equal("Bullet", fourth.tag);
        Assert.Equal(0, Ship.Shield.GetComponent<ParticleSystem>().startColor.a, 4);
    }

    [Fact]
    public void J11_HitsTakeWingsTailThenLife()
    {
        ToGameplay();
        Hit();
        Assert.False(Ship.Wings.renderer.enabled);
        Play("wait 40");
        Hit();
        // A hit 40 frames after the first does not take the tail, but one 12 frames later does, so
        // hits are ignored for a while after one lands.
        Assert.True(Ship.Tail.renderer.enabled);
        Play("wait 12");
        Hit();
        Assert.False(Ship.Tail.renderer.enabled);
        Play("hold Fire1", "wait 51");
        HeroShot();
        Hit();
        // Dying also drops everything in orbit and turns off the shield.
        Assert.True(Ship.ImDead);
        Assert.False(Ship.Head.renderer.enabled);
        Assert.False(Ship.collider.enabled);
        Assert.False(Ship.Shield.activeSelf);
        Assert.Empty(Ship.arSatellite);
        Assert.Equal(GuiManager.ScrState.STATE_PRE_GAMEOVER, Gui.Istate);
    }

    [Fact]
    public void J11_DebugInvincibilityAndDreambotOneHit()
    {
        ToGameplay();
        Ship.DInvincible = true;
        Hit();
        Assert.True(Ship.Wings.renderer.enabled);
        Easteregg.Instance.bDreambot3000 = true;
        Play("tap P", "click Main Menu", "wait 1");
        // After a reload with the egg flag set, the ship shows the DreamCar instead of the head,
        // and a single hit kills it.
        Assert.True(Ship.DreamCar.renderer.enabled);
        Assert.False(Ship.Head.renderer.enabled);
        ToGameplay();
        Hit();
        Assert.True(Ship.ImDead);
    }

    [Fact]
    public void J12_GameOverRestartFromCheckpoint()
    {
        ToGameplay();
        Play("touch HeroShip, Checkpoint 1", "touch HeroShip, Wave 1");
        Gui.scorecount = 400;
        Kill();
        Play("wait 160");
        Assert.Contains("GAME OVER|Restart from Checkpoint|Main Menu", Shown);
        Play("click Restart from Checkpoint");
        Assert.Equal(new Vector3(315, 0, 0), Ship.transform.position);
        Assert.Equal(new Vector3(315, 0, -30), Scroll.transform.position);
        Assert.True(Ship.Head.renderer.enabled && Ship.Tail.renderer.enabled && Ship.Wings.renderer.enabled);
        Assert.False(Ship.ImDead);
        Assert.True(Ship.collider.enabled);
        Assert.Equal(0, Gui.scorecount);
        Assert.Equal(0, Count("WeakGrunt(Clone)"));
        Assert.True(GameObject.Find("Wave 1").collider.enabled);
        Assert.Equal("MusGameplay", Gui.audio.clip.name);
        Assert.Equal(GuiManager.ScrState.STATE_GAMEPLAY, Gui.Istate);
    }

    [Fact]
    public void GameOver_RetryWithoutCheckpointAndBossCheckpointHealsBoss()
    {
        ToGameplay();
        Kill();
        // Without a checkpoint the game over menu offers Retry, which returns to the title.
        Play("wait 160", "click Retry", "wait 1");
        Assert.Contains("Gravity Array", Shown);
        ToGameplay();
        Play("touch HeroShip, Boss Trigger", "touch HeroShip, Checkpoint 2");
        Boss boss = GameObject.Find("DragonS(Clone)").GetComponent<Boss>();
        boss.Hp = 4;
        Kill();
        Play("wait 160", "click Restart from Checkpoint");
        // Restarting from checkpoint 2 restores the boss to 20 hit points and puts the ship at x
        // 710 with StopState 2.
        Assert.Equal(20, boss.Hp);
        Assert.Equal(new Vector3(710, 0, 0), Ship.transform.position);
        Assert.Equal(2, Scroll.StopState);
        Play("tap Return", "wait 1");
        Assert.Equal("SCORE: 0", Shown.Split('|').Last());
    }
}

/*
 * Checks the platform prototype's hero, chaser, camera follower, damage triggers and spawner on
 * hand-built objects instead of level 0. Each test builds its objects, advances frames with Play,
 * and asserts on positions, hit points, spawn counts and whether the level was loaded again.
 */
using UnityEngine;
using Xunit;

/// <summary>The platform prototype's scripts, on the few objects each needs beside a running GuiManager.</summary>
public class PrototypeTests : Fixture
{
    /// <summary>
    /// The base constructor has already loaded level 0, so resetting Host again leaves only the
    /// GuiManager made here, which the scripts need unpaused and with a skin.
    /// </summary>
    public PrototypeTests()
    {
        Host.Reset();
        Level0.Register();
        GuiManager gui = new GameObject("GuiManager").AddComponent<GuiManager>();
        gui.myGuiSkin = new GUISkin();
        gui.Paused = false;
    }

    static Hero MakeHero(string name)
    {
        GameObject body = new GameObject(name);
        body.AddComponent<Rigidbody>();
        body.AddComponent<Collider>();
        return body.AddComponent<Hero>();
    }

    /// <summary>
    /// None of the objects these tests build is named Main, so one appearing is read as the level
    /// having been loaded again.
    /// </summary>
    static bool Reloaded { get { return GameObject.Find("Main") != null; } }

    [Fact]
    public void J28_HeroMovesTurnsFiresAndTakesDamage()
    {
        Hero hero = MakeHero("Hero");
        hero.gun = new GameObject("Gun");
        hero.myBullet = Host.Prefab("Pellet");
        Play("hold LeftArrow", "hold Z", "wait 12");
        Assert.Equal(7, hero.transform.position.x, 3);
        Assert.Equal(0, Count("Pellet(Clone)"));
        Play("release LeftArrow", "hold RightArrow", "wait 16");
        Assert.Equal(180, hero.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(2, Count("Pellet(Clone)"));
        GuiManager.Instance.Paused = true;
        // Pausing GuiManager does not stop this hero, since 20 more frames still move it to x =
        // -1.5.
        Play("wait 20");
        Assert.Equal(-1.5f, hero.transform.position.x, 3);
        hero.TakeDamage(30);
        hero.TakeDamage(-50);
        Assert.Equal(100, hero.Hp);
        hero.TakeDamage(100);
        Play("wait 1");
        Assert.True(Reloaded);
    }

    [Fact]
    public void J29_ChaserHuntsHeroAndCameraFollows()
    {
        GameObject hero = new GameObject("Hero");
        hero.AddComponent<Collider>();
        hero.transform.position = new Vector3(0, 3, 0);
        GameObject chaser = new GameObject("Chaser");
        chaser.transform.position = new Vector3(0, 10, 0);
        chaser.AddComponent<Collider>();
        chaser.AddComponent<Enemy>();
        GameObject cam = new GameObject("Cam");
        cam.transform.position = new Vector3(1, 1, -10);
        cam.AddComponent<Cam2DSide>();
        Play("wait 1");
        // The chaser closes 0.05 per frame toward the hero, and the camera takes the hero's x and
        // y but keeps its own z of -10.
        Assert.Equal(9.95f, chaser.transform.position.y, 3);
        Assert.Equal(new Vector3(0, 3, -10), cam.transform.position);
        Play("wait 147");
        // The chaser is still alive after 148 frames and gone by 151.
        Assert.False(chaser == null);
        Play("wait 3");
        Assert.True(chaser == null);
        chaser = new GameObject("Chaser");
        chaser.AddComponent<Collider>();
        chaser.AddComponent<Enemy>();
        Play("touch Chaser, Hero");
        Assert.True(Reloaded);
    }

    [Fact]
    public void J30_TriggerLandAndSpawner()
    {
        Hero hero = MakeHero("Hero"), shipHero = MakeHero("HeroShip");
        GameObject zone = new GameObject("Zone"), land = new GameObject("Land"), body = new GameObject("Body");
        zone.AddComponent<Collider>().isTrigger = true;
        TriggerGeneric trigger = zone.AddComponent<TriggerGeneric>();
        trigger.Damage = 10;
        trigger.TagToAffect = "Player";
        land.AddComponent<Collider>().isTrigger = true;
        land.AddComponent<Landcol>().Damage = 5;
        body.AddComponent<Collider>();
        body.tag = "Player";
        Host.Touch(body, zone);
        Host.Touch(body, zone, "OnTriggerStay");
        Host.Touch(land, zone, "OnTriggerStay");
        // Enter and stay on the zone each cost 10, giving 80, and the Land touch adds no damage.
        Assert.Equal(80, hero.Hp);
        Host.Touch(body, land);
        Play("wait 1");
        Assert.True(body == null);
        // Touching Land destroys the body after a frame and takes Landcol's 5 from the hero named
        // HeroShip.
        Assert.Equal(95, shipHero.Hp);
        GameObject spawner = new GameObject("Spawner");
        spawner.AddComponent<EnemySpawner>().EnemySpawn = Host.Prefab("Thing");
        Play("wait 24");
        Assert.Equal(0, Count("Thing(Clone)"));
        Play("wait 30");
        // Nothing spawns within 24 frames, and one has spawned by 54.
        Assert.Equal(1, Count("Thing(Clone)"));
    }
}

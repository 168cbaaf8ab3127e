/*
 * Base for the play tests: each test gets a fresh level 0 through Host and drives it with
 * Program.Run's text commands, or reaches the singletons directly. Host is static and shared, so
 * the assembly attribute turns off parallel test runs, which would otherwise mix their objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Level 0 as the start builds it, driven by the start's own commands.</summary>
public abstract class Fixture
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset, registration, load of scene 0 and
    /// single frame run before every test.
    /// </summary>
    protected Fixture()
    {
        Host.Reset();
        Level0.Register();
        Host.Load(0);
        Host.Frame();
    }

    protected static GuiManager Gui { get { return GuiManager.Instance; } }
    protected static HeroShip Ship { get { return HeroShip.Instance; } }
    protected static CameraScript Scroll { get { return CameraScript.Instance; } }
    protected static WaveTrigger Wave { get { return GameObject.Find("Wave 1").GetComponent<WaveTrigger>(); } }
    protected static string Shown { get { return string.Join("|", Host.ScreenTexts); } }

    protected static string Play(params string[] commands)
    {
        // Only the last command's reply is returned, and null when no commands are given.
        string said = null;
        foreach (string command in commands) said = Program.Run(command);
        return said;
    }

    protected static void ToGameplay()
    {
        Play("click Start", "click Start");
        Gui.iTutorialState = 5;
        Gui.Istate = GuiManager.ScrState.STATE_GAMEPLAY;
        Ship.KeysEnabled = true;
        Scroll.MoveForward();
    }

    protected static GameObject Spawn(GameObject prefab, float x, float y)
    {
        return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    }

    /// <summary>A shot caught by the ship, so it hits enemies.</summary>
    protected static GameObject HeroShot()
    {
        GameObject shot = Spawn(Main.Instance.AsteroidA, 0, 0);
        Ship.AddToOrbit(shot);
        return shot;
    }

    protected static int Count(string name)
    {
        return Host.Live().Count(g => g.name == name);
    }
}

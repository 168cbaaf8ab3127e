using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for level 0. Reads one command a line, runs frames, and prints the
/// texts that OnGUI drew in the last frame whenever they change.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Level0.Register();
        Host.Load(0);
        Host.Frame();
        string screen = null;
        string line = "";
        while (line != null)
        {
            GuiManager before = GuiManager.Instance;
            string said = line.Trim() == "" ? null : Run(line.Trim());
            // A level loaded at the end of the frame is shown by its first frame, as the engine draws it.
            if (GuiManager.Instance != before) Host.Frame();
            if (said != null) Console.WriteLine(said);
            string now = string.Join(" | ", Host.ScreenTexts).Replace("\n", " ");
            if (now != screen) Console.WriteLine("screen: " + now);
            screen = now;
            line = Console.ReadLine();
        }
    }

    /// <summary>Every command but wait and look acts, then runs one frame; returns what it has to say.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        string[] args = arg.Split(' ');
        switch (words[0])
        {
            case "wait":
                Host.Frames(int.Parse(arg));
                return null;
            case "look":
                return string.Join("\n", Host.SceneObjects().Select(Look));
            case "hold":
                Host.Hold(arg);
                break;
            case "release":
                Host.Release(arg);
                break;
            case "tap":
                Host.Hold(arg);
                Host.Frame();
                Host.Release(arg);
                break;
            case "axis":
                Host.SetAxis(args[0], Number(args[1]));
                break;
            case "mouse":
                Host.SetMouse(Number(args[0]), Number(args[1]));
                break;
            case "click":
                return Host.Click(arg) ? null : "no button drawn: " + arg;
            case "touch":
                string[] names = arg.Split(',').Select(n => n.Trim()).ToArray();
                GameObject a = GameObject.Find(names[0]), b = GameObject.Find(names[names.Length - 1]);
                if (a == null || b == null) return "no live object: " + (a == null ? names[0] : names[names.Length - 1]);
                Host.Touch(a, b);
                break;
            default:
                return "unknown command: " + line;
        }
        Host.Frame();
        return null;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static string Look(GameObject g)
    {
        string line = g.name + " " + g.transform.position;
        if (g.renderer != null && !g.renderer.enabled) line += " renderer-off";
        if (g.collider != null && !g.collider.enabled) line += " collider-off";
        return g.activeInHierarchy ? line : line + " inactive";
    }
}

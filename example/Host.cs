// The host's part, which the Unity player and the web page do for the real program: it builds the levels
// (Levels.cs) and feeds the mouse and keys from typed commands, one a line. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Main(string[] args)
    {
        // The first argument picks the level to open; without one, the menu (level 0) starts.
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        // Each line runs as soon as it is read, until the input ends.
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    // A fresh player on the screen of the web page, showing the level asked for.
    public static void Start(int level)
    {
        // Levels and Screen measure in pixels of this 960 by 600 screen, so (480, 300) is its
        // centre.
        UnityEngine.Screen.width = 960;
        UnityEngine.Screen.height = 600;
        Engine.build = Levels.Build;
        // Engine.Load spares kept roots, so clearing kept lets it destroy every root object from
        // before.
        foreach (GameObject g in Engine.objects)
            g.kept = false;
        // Engine.Step counts a press only when the button was not held, so a stale held would
        // swallow the first down.
        Input.held = false;
        Engine.Load(level);
    }

    static void Frame(float x, float y, bool? button = null, string typed = "")
    {
        Engine.Step(x, y, button, typed);
    }

    public static void Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        // Words that are not numbers read as 0: "move 10 x" gives n = {10, 0}.
        float[] n = w.Skip(1).Select(s => { float f; return float.TryParse(s, out f) ? f : 0; }).ToArray();
        Vector3 m = Input.mousePosition;
        switch (w[0])
        {
            case "move": Frame(n[0], n[1]); break;
            case "down": Frame(m.x, m.y, true); break;
            case "up": Frame(m.x, m.y, false); break;
            // This takes three frames: the move sets the hover first, so the press and release
            // land on the object under the point.
            case "click": Frame(n[0], n[1]); Frame(n[0], n[1], true); Frame(n[0], n[1], false); break;
            case "drag":
                Frame(n[0], n[1]);
                Frame(n[0], n[1], true);
                // The longer axis moves at most 5 pixels a frame: drag 100 100 130 110 gives
                // ceil(30 / 5) = 6 moves of 5 by about 1.67 pixels. Equal ends give no moves, only
                // the press and release.
                int steps = (int)Math.Ceiling(Math.Max(Math.Abs(n[2] - n[0]), Math.Abs(n[3] - n[1])) / 5);
                for (int i = 1; i <= steps; i++)
                    Frame(n[0] + (n[2] - n[0]) * i / steps, n[1] + (n[3] - n[1]) * i / steps);
                Frame(n[2], n[3], false);
                break;
            // Whatever follows the word type becomes one frame's input string, with each written
            // \b turned into the backspace character on which home.Update removes a letter.
            case "type": Frame(m.x, m.y, null, line.Trim().Substring(4).Trim().Replace("\\b", "\b")); break;
            case "wait":
                // Seconds become frames of Engine.step: wait 1 gives 50 frames, and a wait shorter
                // than one frame still runs one.
                for (int i = 0; i < Math.Max(1, (int)Math.Round(n[0] / Engine.step)); i++)
                    Frame(m.x, m.y);
                break;
            case "send":
                // The object is found by name, and the optional fourth word goes as the argument.
                // One frame follows so that the message's effect shows.
                GameObject target = GameObject.Find(w[1]);
                if (target) target.SendMessage(w[2], w.Length > 3 ? w[3] : null);
                else Console.WriteLine("no object " + w[1]);
                Frame(m.x, m.y);
                break;
            case "screen": Screen(); break;
            default: Console.WriteLine("unknown command " + w[0]); break;
        }
    }

    // What is on the screen: each GUI control drawn in the last frame, then each active object that shows
    // or sounds, with its centre in `move` coordinates.
    static void Screen()
    {
        foreach (string control in GUI.drawn)
            Console.WriteLine("gui " + control);
        Camera camera = Camera.main;
        foreach (GameObject g in Engine.Live())
        {
            List<string> parts = new List<string> { g.name };
            Vector3 p = g.transform.position;
            GUITexture element = g.guiTexture;
            // A GUITexture's centre is its screen fraction in pixels plus the middle of its inset:
            // the Loading element at 0.5 with a 200-wide texture gives 480 - 100 + 100 = 480.
            if (element)
                parts.Add(string.Format("at ({0:0}, {1:0}) texture {2}", p.x * UnityEngine.Screen.width + element.pixelInset.x + element.pixelInset.width / 2,
                    p.y * UnityEngine.Screen.height + element.pixelInset.y + element.pixelInset.height / 2, element.texture));
            else if (g.GetComponent<GUIText>())
                parts.Add(string.Format("at ({0:0}, {1:0}) text", p.x * UnityEngine.Screen.width, p.y * UnityEngine.Screen.height));
            else if (camera && (g.GetComponent<Collider>() || g.renderer))
            {
                Vector2 at = camera.WorldToScreen(p);
                parts.Add(string.Format("at ({0:0}, {1:0})", at.x, at.y));
                if (g.renderer) parts.Add("texture " + g.renderer.material.mainTexture + " alpha " + g.renderer.material.color.a.ToString("0.##"));
                parts.Add("rotation " + g.transform.rotation + " scale " + g.transform.localScale);
            }
            AudioSource a = g.audio;
            if (a) parts.Add("sound " + a.clip + (a.isPlaying ? " playing" : " stopped") + " volume " + a.heard.ToString("0.##"));
            // An object with nothing to show or sound has only its name in parts and prints
            // nothing.
            if (parts.Count > 1) Console.WriteLine(string.Join(", ", parts));
        }
    }
}

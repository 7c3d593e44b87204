// The host's part: each level's objects, as the Unity scenes would hold them, with blank placeholder art
// and sounds named after their role.
using System;
using UnityEngine;

public static class Levels
{
    public static bool Build(int level)
    {
        switch (level)
        {
            case 0: Menu(); return true;
            case 1: HighwayCoda(); return true;
        }
        return false;
    }

    static Texture2D Tex(string name, int width = 64, int height = 64)
    {
        return new Texture2D(width, height) { name = name };
    }

    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }

    // An object with an AudioSource holding the clip.
    static GameObject Player(string name, AudioClip clip)
    {
        GameObject g = new GameObject(name);
        g.AddComponent<AudioSource>().clip = clip;
        return g;
    }

    // A box collider centred at (x, y) in `move` coordinates, w by h pixels on the screen at depth z.
    static GameObject Area(string name, float x, float y, float w, float h, float z = 10, string tag = "Untagged")
    {
        float unit = 2 * (float)Math.Tan(Math.PI / 6) * z / Screen.height;
        GameObject g = new GameObject(name) { tag = tag };
        g.AddComponent<Collider>();
        g.transform.position = new Vector3((x - Screen.width / 2) * unit, (y - Screen.height / 2) * unit, z);
        g.transform.localScale = new Vector3(w * unit, h * unit, unit);
        return g;
    }

    static GameObject MainCamera()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        return camera;
    }

    // A GUI element centred at (x, y), fractions of the screen.
    static GameObject Element(string name, Texture2D texture, float x, float y)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        GUITexture element = g.AddComponent<GUITexture>();
        element.texture = texture;
        element.pixelInset = new Rect(-texture.width / 2, -texture.height / 2, texture.width, texture.height);
        return g;
    }

    static void Menu()
    {
        MainCamera();
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.menuGUI = new GUISkin();
        menu.projLogo = new[] { Tex("logo", 256, 135), Tex("HighwayCoda logo", 256, 135), Tex("I Am Not Enough logo", 256, 135), Tex("Exquisite Corpse logo", 256, 135) };
        menu.bar = Tex("bar", 311, 35);
        menu.baroffset = new float[3];
        menu.loadbar = new[] { Tex("loading bar back", 183, 35), Tex("loading bar", 183, 35) };
        menu.load = Element("Loading", Tex("loading", 200, 40), 0.5f, 0.5f);
        if (!GameObject.Find("Return"))
            new GameObject("Return").AddComponent<Return>();
    }

    static void HighwayCoda()
    {
        MainCamera();
        Area("Backdrop", 480, 300, 960, 600, 20);
        GameObject movie = new GameObject("movie");
        movie.transform.position = new Vector3(0, 0, 15);
        movie.AddComponent<Renderer>();
        AudioSource movieSound = movie.AddComponent<AudioSource>();
        movieSound.clip = Clip("movie sound", 300);
        movieSound.loop = true;
        movieSound.Play();
        Movie intro = movie.AddComponent<Movie>();
        intro.movTexture = new MovieTexture { name = "intro movie" };
        intro.skip = Area("skip", 880, 40, 100, 40, 9);
        intro.skip2 = Area("skip", 80, 40, 100, 40, 9);
        intro.skip.AddComponent<Skip>().movie = movie;
        intro.skip2.AddComponent<Skip>().movie = movie;

        GameObject brainObject = Player("Brain", Clip("background track", 120));
        Brain brain = brainObject.AddComponent<Brain>();
        brain.HCSkin = new GUISkin();
        brain.KnobButtonOn = Tex("knob on", 40, 40);
        brain.KnobButtonOff = Tex("knob off", 40, 40);
        brain.MicButtonOn = Tex("mic on", 40, 40);
        brain.MicButtonOff = Tex("mic off", 40, 40);
        brain.rotatingGui = new GUIStyle();
        brain.panels = new Texture2D[4];
        brain.stanzas = new Texture2D[4];
        brain.audioPlayers = new GameObject[8];
        brain.panelHand = new GameObject[4];
        brain.knobHands = new GameObject[8];
        brain.loop = Tex("loop", 26, 26);
        brain.loopDown = Tex("loopDown", 26, 26);
        brain.loopIcons = new[] { brain.loop, brain.loop, brain.loop, brain.loop };
        for (int i = 0; i < 4; i++)
        {
            string n = (i + 1).ToString();
            brain.panels[i] = Tex("panel " + n, 380, 190);
            brain.stanzas[i] = Tex("stanza " + n, 380, 190);
            brain.audioPlayers[i * 2] = Player("voice " + n, Clip("voice " + n, 6));
            brain.audioPlayers[i * 2 + 1] = Player("dial track " + n, Clip("dial track " + n, 60));
            brain.panelHand[i] = new GameObject("panel hand " + n);
            brain.knobHands[i * 2] = new GameObject("voice knob hand " + n);
            brain.knobHands[i * 2 + 1] = new GameObject("dial knob hand " + n);
            float x = i % 2 == 0 ? 290 : 685, y = i < 2 ? 360 : 155;
            Area("HandStanza" + n, x, y, 380, 190, 10, "Mouse");
            Area("Loop_Over_" + n, x + 177, y - 82, 26, 26, 9, "Mouse");
        }
        brain.cursor = new[] { Tex("hand"), Tex("hand pressed") };
        brain.timings = new float[] { 8, 8, 8, 8 };
        brain.toolTips = new[] { Tex("reset tip", 100, 25), Tex("loop tip", 100, 25), Tex("stanza tip", 100, 25) };
        brain.resetToolTip = new GameObject("reset tool tip");
        brain.movie = movie;
        Area("RESET", 880, 100, 80, 30, 10, "Mouse");
    }
}

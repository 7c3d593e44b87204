// The host's part: each level's objects, as the Unity scenes would hold them, with blank placeholder art
// and sounds named after their role.
using System;
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Engine.Load calls this through Engine.build after clearing the old level. Levels 0 to 3
    /// build their objects; any other number builds nothing and returns false, which Engine.Load
    /// logs as a missing level.
    /// </summary>
    public static bool Build(int level)
    {
        switch (level)
        {
            case 0: Menu(); return true;
            case 1: HighwayCoda(); return true;
            case 2: IAmNotEnough(); return true;
            case 3: ExquisiteCorpse(); return true;
        }
        return false;
    }

    /// <summary>
    /// This is blank art known only by its name. Sizes matter where code places things by them, as
    /// Element centres on the texture's width and height.
    /// </summary>
    static Texture2D Tex(string name, int width = 64, int height = 64)
    {
        return new Texture2D(width, height) { name = name };
    }

    /// <summary>
    /// length is the clip's length in seconds, as with AudioClip.length.
    /// </summary>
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
        // This is the world length of one screen pixel at depth z for a 60 degree vertical view, 2
        // tan 30° z / height, so at z = 10 on a 600-pixel screen one pixel is about 0.0192 units.
        float unit = 2 * (float)Math.Tan(Math.PI / 6) * z / Screen.height;
        GameObject g = new GameObject(name) { tag = tag };
        g.AddComponent<Collider>();
        // Pixels count from the screen centre: (480, 300) lands at x = y = 0, and (880, 40) at
        // depth 9 lands at (400 × 0.0173, -260 × 0.0173) = (6.93, -4.50).
        g.transform.position = new Vector3((x - Screen.width / 2) * unit, (y - Screen.height / 2) * unit, z);
        // The box is one pixel deep, so it is flat; ExquisiteCorpse thickens its pucks afterwards.
        g.transform.localScale = new Vector3(w * unit, h * unit, unit);
        return g;
    }

    static GameObject MainCamera()
    {
        // The MainCamera tag lets Camera.main find this camera, which Host.Screen and the Engine's
        // mouse picking rely on.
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
        // An inset of minus half the size centres the texture on the position: a 200 by 40 texture
        // gets Rect(-100, -20, 200, 40).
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
        // The three offsets all start at zero.
        menu.baroffset = new float[3];
        menu.loadbar = new[] { Tex("loading bar back", 183, 35), Tex("loading bar", 183, 35) };
        menu.load = Element("Loading", Tex("loading", 200, 40), 0.5f, 0.5f);
        // Return is made only when no object of that name exists, so rebuilding the menu while one
        // is still around adds no second one.
        if (!GameObject.Find("Return"))
            new GameObject("Return").AddComponent<Return>();
    }

    static void HighwayCoda()
    {
        MainCamera();
        // A full-screen collider at depth 20 lies behind every other area of this level.
        Area("Backdrop", 480, 300, 960, 600, 20);
        GameObject movie = new GameObject("movie");
        movie.transform.position = new Vector3(0, 0, 15);
        movie.AddComponent<Renderer>();
        AudioSource movieSound = movie.AddComponent<AudioSource>();
        // The movie's 300-second sound loops and starts playing as the level is built, before any
        // frame runs.
        movieSound.clip = Clip("movie sound", 300);
        movieSound.loop = true;
        movieSound.Play();
        Movie intro = movie.AddComponent<Movie>();
        intro.movTexture = new MovieTexture { name = "intro movie" };
        // Both areas are named skip and sit near the lower right and lower left corners, since y
        // counts up from the bottom. At depth 9 they are in front of the stanzas, and each Skip
        // gets the movie object.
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
        // Entries are paired by stanza: index 2i is the voice of stanza i + 1 and 2i + 1 is its
        // dial track, the same pairing knobHands uses.
        brain.audioPlayers = new GameObject[8];
        brain.panelHand = new GameObject[4];
        brain.knobHands = new GameObject[8];
        brain.loop = Tex("loop", 26, 26);
        brain.loopDown = Tex("loopDown", 26, 26);
        // These are four references to one loop texture, one slot per stanza.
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
            // The stanzas sit on a 2 by 2 grid: i = 0 at (290, 360), 1 at (685, 360), 2 at (290,
            // 155) and 3 at (685, 155).
            float x = i % 2 == 0 ? 290 : 685, y = i < 2 ? 360 : 155;
            Area("HandStanza" + n, x, y, 380, 190, 10, "Mouse");
            // The 26-pixel loop box fits inside the stanza's lower right corner: for i = 0, 290 +
            // 190 - 13 = 467 and 360 - 95 + 13 = 278. Depth 9 puts it nearer than the stanza at
            // 10.
            Area("Loop_Over_" + n, x + 177, y - 82, 26, 26, 9, "Mouse");
        }
        brain.cursor = new[] { Tex("hand"), Tex("hand pressed") };
        // There are four equal timings of 8, one per stanza.
        brain.timings = new float[] { 8, 8, 8, 8 };
        brain.toolTips = new[] { Tex("reset tip", 100, 25), Tex("loop tip", 100, 25), Tex("stanza tip", 100, 25) };
        brain.movie = movie;
        Area("RESET", 880, 100, 80, 30, 10, "Mouse");
    }

    /// <summary>
    /// This order fixes the indexes below: panelPrefabs[0] is Smart, [1] Young, [2] Cool, [4]
    /// Strong, [5] Rich and [7] Still. The per-word clip, mouse-over and panel arrays follow the
    /// same order.
    /// </summary>
    static readonly string[] words = { "Smart", "Young", "Cool", "Hung", "Strong", "Rich", "God", "Still", "Absurd", "Doubting", "Evil" };

    static AudioClip[] Clips(string format, float length)
    {
        return Array.ConvertAll(words, word => Clip(string.Format(format, word), length));
    }

    static Texture2D[] Texs(params string[] names)
    {
        return Array.ConvertAll(names, name => Tex(name));
    }

    // A part of a panel: a collider with a renderer, in front of the panel.
    static GameObject Part(GameObject panel, string name, float x, float y, float w = 120, float h = 60)
    {
        // Each part sits at depth 11, just in front of its panel at 12, and is parented to it, so
        // Engine.Clone copies the parts along with the panel.
        GameObject part = Area(name, x, y, w, h, 11, "Mouse");
        part.AddComponent<Renderer>();
        part.transform.parent = panel.transform;
        return part;
    }

    // A prefab panel in the middle of the screen, named after its word, tagged "Player".
    static GameObject Panel(string word)
    {
        // Each panel fills the same 500 by 420 box at the centre, at depth 12, and has a 2-second
        // sound.
        GameObject panel = Area(word, 480, 300, 500, 420, 12, "Player");
        panel.prefab = true;
        panel.AddComponent<Renderer>().material.mainTexture = Tex(word + " panel");
        panel.AddComponent<AudioSource>().clip = Clip(word + " sound", 2);
        return panel;
    }

    // A Buttons GUI element of the title lines, with its hint, on the panel.
    static Buttons TitleButton(GameObject panel, string name, float x)
    {
        GameObject element = Element(name, Tex(name, 60, 26), x, 0.2f);
        element.transform.parent = panel.transform;
        Buttons button = element.AddComponent<Buttons>();
        GameObject hint = new GameObject(name + " hint");
        hint.transform.position = new Vector3(x, 0.26f, 0);
        hint.transform.parent = panel.transform;
        button.text = hint.AddComponent<GUIText>();
        button.clear = Tex("clear", 60, 26);
        button.me = panel;
        return button;
    }

    static void IAmNotEnough()
    {
        GameObject camera = MainCamera();
        // The main camera doubles as the Manager, so it is found under that name rather than as
        // Main Camera.
        camera.name = "Manager";
        camera.AddComponent<AudioSource>();
        Area("Backdrop", 480, 300, 960, 600, 30);
        Manager manager = camera.AddComponent<Manager>();
        manager.MySkin = new GUISkin();
        // This is a copy, so changes the Manager makes to its names leave words intact for the
        // lines below and for later builds.
        manager.panelNames = (string[])words.Clone();
        manager.targets = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            manager.targets[i] = new GameObject("target " + (i + 1)).transform;
            // The four targets lie in a row at x = -1.5, -0.5, 0.5 and 1.5, far off at depth 100.
            manager.targets[i].position = new Vector3(i - 1.5f, 0, 100);
        }
        manager.SFX = new[] { Clip("turn sound", 1), Clip("intro sound", 3) };
        // The reader starts without a clip.
        manager.reader = Player("reader", null);
        manager.reader.AddComponent<Reader>();
        manager.wordReading = Clips("{0}", 1);
        manager.iReading = Clips("I am not {0} enough", 2);
        manager.youReading = Clips("You are not {0} enough", 2);
        manager.theyReading = Clips("They are not {0} enough", 2);
        manager.editBtn = Element("edit button", Tex("edit", 60, 26), 0.15f, 0.1f).guiTexture;
        manager.cursor = Texs("hand", "hand grab");
        manager.editBox = Tex("edit box", 860, 100);
        manager.EditListMouseOver = new GameObject("edit list mouse over");
        manager.textMouseovers = Array.ConvertAll(words, word => new GameObject(word + " mouse over"));
        manager.panelPrefabs = Array.ConvertAll(words, Panel);

        Smart smart = manager.panelPrefabs[0].AddComponent<Smart>();
        smart.backgrounds = Texs("Smart background", "Smart networked background", "Smart reality background");
        // The buttons form two columns, at x 380 and 580, on two rows, at y 300 and 150.
        smart.buttons = new[] { Part(smart.gameObject, "1aNetworked", 380, 300), Part(smart.gameObject, "1Reality", 580, 300),
            Part(smart.gameObject, "networked back", 380, 150), Part(smart.gameObject, "reality back", 580, 150) };

        Young young = manager.panelPrefabs[1].AddComponent<Young>();
        young.background = new MovieTexture { name = "Young movie" };
        young.movieBg = Tex("Young movie background");
        young.movie = Player("movie", Clip("Young movie sound", 30));
        young.movie.audio.loop = true;
        young.movie.audio.Play();
        young.movie.AddComponent<Renderer>().material.mainTexture = young.background;
        young.movie.transform.parent = young.transform;
        // The movie is a child of the Young panel just in front of it, showing the movie texture
        // with a looping sound that already plays.
        young.movie.transform.localPosition = new Vector3(0, 0, -0.5f);

        GameObject cool = manager.panelPrefabs[2];
        // The Cool panel gets no behaviour of its own, only a child with home, so its copies carry
        // the typed title that home keeps.
        new GameObject("home").AddComponent<home>().transform.parent = cool.transform;
        // Two title buttons sit side by side at 0.65 and 0.75 of the screen width, 0.2 up, each
        // with its hint 0.06 above.
        TitleButton(cool, "line button", 0.65f).line = true;
        TitleButton(cool, "reset button", 0.75f).reset = true;

        Strong strong = manager.panelPrefabs[4].AddComponent<Strong>();
        strong.messages = Texs("no message", "family message", "canning message", "doorway message", "cannon message", "guy message", "walk message");
        string[] items = { "1family", "2canning", "3doorway", "4cannon", "5guy", "6walk" };
        // The six items form a 3 by 2 grid: x = 330, 480 or 630, with y = 400 for the first three
        // and 310 for the rest, so i = 4 gives (480, 310).
        for (int i = 0; i < 6; i++)
            Part(strong.gameObject, items[i], 330 + i % 3 * 150, i < 3 ? 400 : 310);
        strong.targets = new[] { Part(strong.gameObject, "message 1", 380, 170), Part(strong.gameObject, "message 2", 580, 170) };

        Rich rich = manager.panelPrefabs[5].AddComponent<Rich>();
        rich.textImg = Texs("item text", "loss lit", "death lit", "weight lit", "time lit");
        // The four flags start false, matching the four items of textItem.
        rich.itemOn = new bool[4];
        rich.textItem = new[] { Part(rich.gameObject, "1loss", 330, 380), Part(rich.gameObject, "2death", 630, 380),
            Part(rich.gameObject, "3weight", 330, 220), Part(rich.gameObject, "4time", 630, 220) };

        Still still = manager.panelPrefabs[7].AddComponent<Still>();
        still.panelBg = Texs("Still panel", "Still panel lit");
        // All three buttons share one spot, (480, 150).
        still.buttons = new[] { Part(still.gameObject, "1Button", 480, 150), Part(still.gameObject, "2Button", 480, 150), Part(still.gameObject, "3Button", 480, 150) };
    }

    /// <summary>
    /// Names run from 1: Numbered(2, f, "reading") gives f("reading 1") and f("reading 2").
    /// </summary>
    static T[] Numbered<T>(int count, Func<string, T> make, string name)
    {
        T[] made = new T[count];
        for (int i = 0; i < count; i++)
            made[i] = make(name + " " + (i + 1));
        return made;
    }

    static void ExquisiteCorpse()
    {
        MainCamera();
        Controller controller = new GameObject("Controller").AddComponent<Controller>();
        controller.backgroundPlane = Area("background plane", 480, 300, 100, 100, 30, "BG");
        controller.backgroundPlane.AddComponent<Renderer>();
        // One skin object is shared by backgroundScreen and the Controller.
        controller.gameObject.AddComponent<backgroundScreen>().MySkin = controller.MySkin = new GUISkin();
        controller.buttonbg = Tex("button background", 30, 30);
        controller.hand = Tex("hand");
        controller.pointer = Tex("pointer");
        controller.grab = Tex("grab");
        controller.EmptyPix = Tex("empty", 1, 1);
        controller.imageThumbs = Numbered(4, name => Tex(name, 30, 30), "image thumb");
        controller.imageStills = Numbered(4, name => Tex(name), "image");
        controller.videoThumbs = Numbered(13, name => Tex(name, 30, 30), "video thumb");
        // There are thirteen videos, one per video thumb.
        controller.videoFiles = Numbered(13, name => new MovieTexture { name = name }, "video");
        controller.movieAudio = Numbered(4, name => Clip(name, 30), "movie audio");
        controller.audioStates = Texs("play", "paused", "stop");
        controller.audioLabels = Numbered(2, name => name, "reading");
        controller.audioPlayers = Numbered(2, name => Player(name, Clip(name, 20)), "reading");
        controller.textThumbs = Numbered(3, name => Tex(name, 30, 30), "text thumb");
        controller.textStills = Numbered(3, name => Tex(name), "text");
        controller.textLabels = Numbered(3, name => name, "text");
        controller.controls = Texs("spin", "flip", "corpse");
        controller.alertDuration = 2;
        controller.grabAlertMessage = "Wait until the pucks stop";
        controller.audioToggle = Texs("sound on", "sound off");
        controller.stanzas = Numbered(5, name => Tex(name, 30, 30), "corpse line thumb");
        controller.stanzasImg = Numbered(5, name => Tex(name), "corpse line");
        controller.pucks = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The pucks sit on a 2 by 2 grid at (330, 400), (630, 400), (330, 200) and (630, 200),
            // each 200 by 160 pixels at depth 10.
            GameObject puck = controller.pucks[i] = Area("puck " + (i + 1), 330 + i % 2 * 300, i < 2 ? 400 : 200, 200, 160);
            // Only the depth changes, to 2 world units against about 0.0192 from Area.
            puck.transform.localScale = new Vector3(puck.transform.localScale.x, puck.transform.localScale.y, 2);
            puck.AddComponent<Renderer>();
            puck.AddComponent<AudioSource>();
            puck.AddComponent<Rigidbody>();
            puck.AddComponent<GrabRotate>().DragRect = new Rect(200, 760, 100, 500);
            puck.AddComponent<Spin2Degrees>();
        }
    }
}

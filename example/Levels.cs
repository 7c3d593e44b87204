// The host's part: each level's objects, as the Unity scenes would hold them, with blank placeholder art
// and sounds named after their role.
using UnityEngine;

public static class Levels
{
    public static bool Build(int level)
    {
        switch (level)
        {
            case 0: Menu(); return true;
        }
        return false;
    }

    static Texture2D Tex(string name, int width = 64, int height = 64)
    {
        return new Texture2D(width, height) { name = name };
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
}

// A stand-in for the Unity engine, not Unity: immediate-mode GUI, drawn nowhere. Controls take ids in draw
// order; a press makes the first control under the mouse hot; every control drawn is recorded for the host.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }

    public class Font : Object { }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public TextAnchor alignment;
        public RectOffset padding;
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color;
        /// <summary>
        /// A plain field read nowhere here; in Unity it orders the drawing and input of OnGUI calls
        /// from different scripts.
        /// </summary>
        public static int depth;
        public static Matrix4x4 matrix;
        internal static List<string> drawn = new List<string>();
        static Stack<(Rect area, Rect clip)> groups = new Stack<(Rect, Rect)>();
        static int id, hot;
        static bool taken;

        internal static void Begin()
        {
            drawn.Clear();
            groups.Clear();
            groups.Push((new Rect(), new Rect(0, 0, Screen.width, Screen.height)));
            color = Color.white;
            matrix = Matrix4x4.identity;
            id = 0;
            taken = false;
        }

        internal static void End() { if (!Input.held) hot = 0; }

        static Vector2 mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

        // A rect of the current group on the screen, clipped by the group.
        static Rect Place(Rect r)
        {
            (Rect area, Rect clip) = groups.Peek();
            float x0 = Math.Max(area.x + r.x, clip.x), y0 = Math.Max(area.y + r.y, clip.y);
            float x1 = Math.Min(area.x + r.x + r.width, clip.x + clip.width), y1 = Math.Min(area.y + r.y + r.height, clip.y + clip.height);
            return new Rect(x0, y0, Math.Max(0, x1 - x0), Math.Max(0, y1 - y0));
        }

        static Rect Draw(string kind, Rect position, object content)
        {
            Rect s = Place(position);
            if (s.width > 0 && s.height > 0)
                drawn.Add(kind + " " + s + " " + (content is string ? "\"" + content + "\"" : content) + " alpha " + color.a.ToString("0.##"));
            return s;
        }

        // Takes the next id; true while the mouse is over the control. A press over it makes it hot.
        static bool Take(Rect s)
        {
            id++;
            bool over = s.Contains(mouse);
            if (over && Input.down && !taken) { hot = id; taken = true; }
            return over;
        }

        public static void BeginGroup(Rect position)
        {
            Rect area = groups.Peek().area;
            groups.Push((new Rect(area.x + position.x, area.y + position.y, position.width, position.height), Place(position)));
        }

        public static void EndGroup() { groups.Pop(); }
        public static void Box(Rect position, object content) { Draw("Box", position, content); }
        public static void Label(Rect position, object content) { Draw("Label", position, content); }

        public static bool Button(Rect position, object content)
        {
            return Take(Draw("Button", position, content)) && hot == id && Input.up;
        }

        /// <summary>
        /// The style is ignored here, whereas Unity draws the button with it.
        /// </summary>
        public static bool RepeatButton(Rect position, object content, GUIStyle style = null)
        {
            return Take(Draw("RepeatButton", position, content)) && hot == id && Input.held;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect s = Draw("HorizontalSlider", position, value.ToString("0.##"));
            Take(s);
            if (hot == id && Input.held)
                value = leftValue + Math.Clamp((mouse.x - s.x) / s.width, 0, 1) * (rightValue - leftValue);
            return value;
        }
    }

    public static class GUILayout
    {
        static float x;
        public static void BeginArea(Rect screenRect) { GUI.BeginGroup(screenRect); }
        public static void EndArea() { GUI.EndGroup(); }
        public static void BeginHorizontal() { x = 0; }
        public static void EndHorizontal() { }

        // Laid out left to right, each at one fixed size.
        public static bool Button(string text)
        {
            x += 70;
            return GUI.Button(new Rect(x - 70, 0, 70, 24), text);
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            GUI.matrix.m = N.Matrix4x4.CreateRotationZ(angle * Mathf.Deg2Rad, new N.Vector3(pivot.x, pivot.y, 0)) * GUI.matrix.m;
        }
    }
}

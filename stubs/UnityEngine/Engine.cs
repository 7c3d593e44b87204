// A stand-in for the Unity engine, not Unity: the frame loop, level loads, input and the engine's statics.
// The host (example/) builds the levels through Engine.build and drives the frames through Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float step = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static Func<int, bool> build;
        internal static int frame, next = -1;
        static GameObject hover, pressed;
        static HashSet<string> errors = new HashSet<string>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static GameObject[] Live() { return objects.Where(g => g.live).ToArray(); }

        static MonoBehaviour[] Behaviours() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray(); }

        // One frame with the mouse at (x, y); button: true pressed, false released, null as it was.
        internal static void Step(float x, float y, bool? button, string typed)
        {
            Input.moveX = x - Input.mousePosition.x;
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = button == true && !Input.held;
            Input.up = button == false && Input.held;
            Input.held = button ?? Input.held;
            Input.inputString = typed;
            Frame();
            Input.down = Input.up = false;
            Input.moveX = 0;
            Input.inputString = "";
        }

        static void Frame()
        {
            AwakeAll();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started) { b.started = true; Call(b, "Start", null); }
            // FixedUpdate and the physics step run exactly once per frame at the fixed 0.02 step,
            // whereas Unity may run them zero or several times per rendered frame.
            CallAll("FixedUpdate");
            foreach (GameObject g in Live())
                if (g.rigidbody) g.rigidbody.Step();
            Resume(true);
            Mouse();
            CallAll("Update");
            Resume(false);
            CallAll("LateUpdate");
            GUI.Begin();
            CallAll("OnGUI");
            GUI.End();
            foreach (GameObject g in Live())
                if (g.audio) g.audio.Advance();
            foreach (Object o in doomed.ToArray())
                Kill(o);
            doomed.Clear();
            frame++;
            if (next >= 0) { Load(next); next = -1; }
        }

        internal static void Load(int level)
        {
            Debug.Log("LoadLevel " + level);
            foreach (GameObject g in objects.ToArray())
                if (!g.transform.parent && !g.kept) Kill(g);
            Application.loadedLevel = level;
            if (!build(level)) Debug.Log("level " + level + " is missing");
            AwakeAll();
        }

        static void Kill(Object o)
        {
            o.destroyed = true;
            Component c = o as Component;
            if ((object)c != null) c.gameObject.components.Remove(c);
            GameObject g = o as GameObject;
            if ((object)g == null) return;
            foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
            foreach (Component part in g.components) part.destroyed = true;
            if (g.transform.up) g.transform.up.children.Remove(g.transform);
            objects.Remove(g);
        }

        static void AwakeAll()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
        }

        static void CallAll(string callback)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b && b.gameObject.live && b.started) Call(b, callback, null);
        }

        static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            if (!methods.TryGetValue((type, name), out m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        // Calls a method by name whatever its visibility; one that returns IEnumerator starts as a coroutine.
        static bool Call(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] p = m.GetParameters();
            object[] args = p.Length == 0 ? null : new[] { value == null ? null : Convert.ChangeType(value, p[0].ParameterType) };
            try
            {
                IEnumerator routine = m.Invoke(b, args) as IEnumerator;
                if (routine != null) Run(b, routine);
            }
            catch (TargetInvocationException e) { Report(b, name, e.InnerException); }
            return true;
        }

        internal static void Send(GameObject g, string name, object value, bool requireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                received |= Call(b, name, value);
            if (!received && requireReceiver) Debug.Log("SendMessage " + name + " has no receiver on " + g.name + "!");
        }

        static void Report(MonoBehaviour b, string where, Exception e)
        {
            string text = e.GetType().Name + " in " + b.GetType().Name + "." + where + ": " + e.Message;
            if (errors.Add(text)) Debug.Log(text);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            if (Advance(c)) routines.Add(c);
            return c;
        }

        static bool Advance(Coroutine c)
        {
            c.frame = frame;
            try { return c.routine.MoveNext(); }
            catch (Exception e)
            {
                string name = c.routine.GetType().Name;
                Report(c.owner, name.Substring(1, Math.Max(0, name.IndexOf('>') - 1)), e);
                return false;
            }
        }

        // Resumes the coroutines whose wait is over: WaitForFixedUpdate after the physics step, the rest after Update.
        static void Resume(bool afterPhysics)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                object wait = c.routine.Current;
                WaitForSeconds seconds = wait as WaitForSeconds;
                if (!c.owner || !c.owner.gameObject.live) routines.Remove(c);
                else if (frame > c.frame && afterPhysics == wait is WaitForFixedUpdate
                    && (seconds == null || (frame - c.frame) * step >= seconds.seconds - 0.0001f)
                    && !Advance(c))
                    routines.Remove(c);
            }
        }

        static void Mouse()
        {
            GameObject over = Live().FirstOrDefault(g => g.guiTexture && g.guiTexture.HitTest(Input.mousePosition));
            RaycastHit hit;
            if (!over && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                over = hit.collider.gameObject;
            if (over != hover)
            {
                if (hover) Send(hover, "OnMouseExit", null, false);
                if (over) Send(over, "OnMouseEnter", null, false);
                hover = over;
            }
            if (over) Send(over, "OnMouseOver", null, false);
            if (Input.down) { pressed = over; if (over) Send(over, "OnMouseDown", null, false); }
            if (Input.up && pressed) { Send(pressed, "OnMouseUp", null, false); pressed = null; }
        }

        // Instantiate: copies the hierarchy, points the copies' fields into the copy, and wakes it.
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = Copy(original, null, map);
            root.name = original.name + "(Clone)";
            root.transform.position = original.transform.position;
            foreach (Object o in map.Values)
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (t != typeof(GameObject) && f.Name != "up") f.SetValue(o, Map(f.GetValue(o), map));
            AwakeAll();
            return root;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = g;
            g.components.Clear();
            foreach (Component c in original.components)
            {
                Component k = (Component)c.Copy();
                map[c] = k;
                g.components.Add(k);
            }
            g.transform = (Transform)map[original.transform];
            g.transform.children = new List<Transform>();
            g.transform.up = parent;
            if (parent) parent.children.Add(g.transform);
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, g.transform, map);
            return g;
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object copy;
            if ((object)o != null && map.TryGetValue(o, out copy)) return copy;
            if (value is Material) return o.Copy();
            Array array = value as Array;
            if (array == null) return value;
            array = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++) array.SetValue(Map(array.GetValue(i), map), i);
            return array;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { Engine.next = index; }
        /// <summary>
        /// This is the same as LoadLevel here: no AsyncOperation comes back, unlike Unity, and the
        /// load still waits for the end of the frame.
        /// </summary>
        public static void LoadLevelAsync(int index) { Engine.next = index; }
        /// <summary>
        /// This always gives 1, as if every level were already streamed, while Unity's web player
        /// reports the real download progress.
        /// </summary>
        public static float GetStreamProgressForLevel(int levelIndex) { return 1; }

        // A function of the web page that holds the player: printed.
        public static void ExternalCall(string functionName, params object[] args)
        {
            Debug.Log("ExternalCall " + functionName + " " + string.Join(" ", args));
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is a fixed 0.02 seconds every frame, whereas in Unity deltaTime is the measured
        /// time of the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.step; } }
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
        /// <summary>
        /// A plain field that hides nothing here; in Unity, setting it to false hides the system
        /// cursor.
        /// </summary>
        public static bool showCursor = true;
    }

    public static class Input
    {
        internal static bool held, down, up;
        internal static float moveX;
        public static Vector3 mousePosition { get; internal set; }
        public static string inputString { get; internal set; }
        /// <summary>
        /// Only button 0 is tracked here; Unity also reports buttons 1 and 2, which here always
        /// give false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        /// <summary>
        /// Only "Fire1" is known here, meaning the held mouse button, and every other name gives
        /// false, unlike Unity, which reads the buttons set up in its input settings.
        /// </summary>
        public static bool GetButton(string buttonName) { return buttonName == "Fire1" && held; }
        /// <summary>
        /// Only "Mouse X" is known here, as a tenth of the last move in pixels; other axes give 0,
        /// while Unity reads them from its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Mouse X" ? moveX * 0.1f : 0; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message ?? "Null"); }
    }
}

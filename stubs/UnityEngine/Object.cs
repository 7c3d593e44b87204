// A stand-in for the Unity engine, not Unity: objects, components, transforms, messages and coroutines,
// done plainly so that the scripts under src/ run unchanged.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here; in Unity the attribute makes adding the script add the
        /// required component too.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object exists) { return (object)exists != null && !exists.destroyed; }
        public static bool operator ==(Object x, Object y) { return x || y ? ReferenceEquals(x, y) : true; }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj) { if (obj) Engine.doomed.Add(obj); }
        public static void DontDestroyOnLoad(Object target) { (target as GameObject ?? ((Component)target).gameObject).kept = true; }
        /// <summary>
        /// Only a GameObject works here, and any other object fails the cast; Unity also clones a
        /// component's whole object and returns the clone's component.
        /// </summary>
        public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept, prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool live { get { return active && !destroyed && !prefab && (!transform.parent || transform.parent.gameObject.live); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public void SendMessage(string methodName, object value = null) { Engine.Send(this, methodName, value, true); }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            Engine.Send(this, methodName, null, options == SendMessageOptions.RequireReceiver);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.BroadcastMessage(methodName, options);
        }

        public static GameObject Find(string name) { return Engine.objects.Find(g => g.live && g.name == name); }
        public static GameObject FindWithTag(string tag) { return Engine.objects.Find(g => g.live && g.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate { }

    public sealed class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Quaternion world = Quaternion.identity;
        internal Transform up;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale.
            get { return up ? up.position + localPosition : localPosition; }
            set { localPosition = up ? value - up.position : value; }
        }

        /// <summary>
        /// The world rotation is kept apart from the parent, so turning a parent leaves its
        /// children's rotation as it was, unlike Unity.
        /// </summary>
        public Quaternion rotation { get { return world; } set { world = value.normalized; } }

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 keep = position;
                if (up) up.children.Remove(this);
                up = value;
                if (up) up.children.Add(this);
                position = keep;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }
}

// A stand-in for the Unity engine, not Unity: a perspective camera, box colliders (the transform's position
// and scale, rotation ignored), raycasts, and a rigidbody that only turns.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public class Collider : Component { }

    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;

        // One fixed step: turn by the angular velocity (radians a second, world axes), damped by an angular drag of 0.05.
        internal void Step()
        {
            float speed = angularVelocity.n.Length();
            if (speed == 0) return;
            transform.rotation = new Quaternion(N.Quaternion.CreateFromAxisAngle(angularVelocity.n / speed, speed * Engine.step)) * transform.rotation;
            angularVelocity = new Vector3(angularVelocity.n * (1 - 0.05f * Engine.step));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        // The nearest collider of an active object whose box the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity)
        {
            hitInfo = new RaycastHit();
            N.Vector3 o = ray.origin.n, d = ray.direction.n;
            foreach (GameObject g in Engine.Live())
            {
                Collider c = g.GetComponent<Collider>();
                if (!c) continue;
                N.Vector3 half = N.Vector3.Abs(g.transform.localScale.n) / 2, p = g.transform.position.n;
                N.Vector3 t1 = (p - half - o) / d, t2 = (p + half - o) / d;
                N.Vector3 near = N.Vector3.Min(t1, t2), far = N.Vector3.Max(t1, t2);
                float enter = Math.Max(0, Math.Max(near.X, Math.Max(near.Y, near.Z))), exit = Math.Min(far.X, Math.Min(far.Y, far.Z));
                if (enter <= exit && enter < distance)
                {
                    distance = enter;
                    hitInfo.collider = c;
                    hitInfo.point = new Vector3(o + d * enter);
                }
            }
            return hitInfo.collider;
        }
    }

    // Perspective, a 60 degree vertical field of view, the aspect of the screen.
    public class Camera : Component
    {
        static readonly float tan = (float)Math.Tan(30 * Mathf.Deg2Rad);

        public static Camera main
        {
            get
            {
                GameObject g = Array.Find(Engine.Live(), o => o.tag == "MainCamera" && o.GetComponent<Camera>());
                return g ? g.GetComponent<Camera>() : null;
            }
        }

        Vector3 Local(float vx, float vy, float z) { return new Vector3((vx * 2 - 1) * tan * Screen.width / Screen.height * z, (vy * 2 - 1) * tan * z, z); }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 d = transform.rotation.Apply(Local(position.x / Screen.width, position.y / Screen.height, 1));
            return new Ray(transform.position, new Vector3(N.Vector3.Normalize(d.n)));
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) { return transform.position + transform.rotation.Apply(Local(position.x, position.y, position.z)); }

        // Where a point of the world is on the screen, in pixels from the bottom left.
        internal Vector2 WorldToScreen(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation).Apply(p - transform.position);
            return new Vector2((l.x / (l.z * tan * Screen.width / Screen.height) + 1) / 2 * Screen.width, (l.y / (l.z * tan) + 1) / 2 * Screen.height);
        }
    }
}

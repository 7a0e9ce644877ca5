// Stand-in for the Unity engine's built-in components (not the engine itself): cameras, colliders
// and bodies, sounds, animations and materials, with the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A perspective view through the camera's part of the screen.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float w = rect.width * Screen.width, h = rect.height * Screen.height;
            float vx = (position.x - rect.x * Screen.width) / w * 2 - 1, vy = (position.y - rect.y * Screen.height) / h * 2 - 1;
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            Vector3 local = new Vector3(vx * tan * w / h, vy * tan, 1);
            // The ray starts at the camera's own position in this stub, while Unity starts it on
            // the camera's near clip plane. The position's z is ignored, as in Unity.
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Collider : Component
    {
        internal bool Live => !gameObject.destroyed && gameObject.activeInHierarchy && gameObject.GetComponent<Rigidbody>()?.detectCollisions != false;
        internal Vector3 Min => transform.position - Half;
        internal Vector3 Max => transform.position + Half;
        /// <summary>
        /// Every collider here is an axis-aligned box of the object's world scale, centred on its
        /// position, whatever its kind or rotation. Unity uses the collider's own shape, size and
        /// rotation.
        /// </summary>
        Vector3 Half { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; } }
    }

    public class Rigidbody : Component
    {
        Vector3 force;
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;

        public void AddForce(Vector3 force) => this.force = this.force + force;

        internal void Step(float dt)
        {
            if (isKinematic) { force = Vector3.zero; return; }
            velocity = velocity + (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
            force = Vector3.zero;
            transform.position = transform.position + velocity * dt;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders() => Engine.objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.Live).ToList();

        /// <summary>Casts against the colliders, as boxes at their object's position and scale; the nearest hit wins.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                // Because near starts at 0, a ray that starts inside a box hits it at distance 0
                // in this stub. Unity's Raycast does not detect a collider that holds the origin.
                float near = 0, far = float.MaxValue;
                Vector3 min = c.Min, max = c.Max;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (dir[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue; continue; }
                    float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = near;
                    hit = new RaycastHit { transform = c.transform };
                }
            }
            return hit.transform != null;
        }

        /// <summary>Moves the bodies, then tells the scripts of colliders that came to overlap, or parted.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody b in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
                b.Step(dt);
            var now = new HashSet<(Collider, Collider)>();
            var all = Colliders().Select(c => (c, min: c.Min, max: c.Max)).ToList();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    var (a, b) = (all[i], all[j]);
                    if (a.c.gameObject != b.c.gameObject && a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z)
                        now.Add((a.c, b.c));
                }
            // Here any two overlapping colliders on different objects send these messages to the
            // scripts of both objects. Unity sends OnTriggerEnter and OnTriggerExit only when one
            // of the pair is a trigger and a rigidbody is involved.
            foreach (var pair in now.Where(p => !overlaps.Contains(p)).ToList()) Tell(pair, "OnTriggerEnter");
            foreach (var pair in overlaps.Where(p => !now.Contains(p)).ToList()) Tell(pair, "OnTriggerExit");
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        static void Tell((Collider a, Collider b) pair, string message)
        {
            foreach (MonoBehaviour m in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (pair.b.Live) Engine.Call(m, message, pair.b);
            foreach (MonoBehaviour m in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (pair.a.Live) Engine.Call(m, message, pair.a);
        }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public bool isPlaying { get; private set; }
        public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        public string name { get; internal set; }
        public float length { get; internal set; }
        public float time { get; set; }
        public bool enabled { get; internal set; }
        public override string ToString() => name + (enabled ? " playing at " + time.ToString("F2") + " s" : " stopped");
    }

    public class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> states = new List<AnimationState>();
        AnimationClip defaultClip;
        bool awoken;

        /// <summary>The default clip, which plays from the start of the scene.</summary>
        public AnimationClip clip { get => defaultClip; set { defaultClip = value; AddClip(value, value.name); } }

        public AnimationState this[string name] => states.Find(s => s.name == name);

        public void AddClip(AnimationClip clip, string newName)
        {
            if (this[newName] == null) states.Add(new AnimationState { name = newName, length = clip.length });
        }

        /// <summary>Plays the clip from its start, or goes on if it plays already, and stops the others.</summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in states) if (s != state) { s.enabled = false; s.time = 0; }
            state.enabled = true;
            return true;
        }

        public bool IsPlaying(string name) => this[name]?.enabled == true;

        public IEnumerator GetEnumerator() => states.GetEnumerator();

        internal override void OnCopied()
        {
            states = states.Select(s => new AnimationState { name = s.name, length = s.length, time = s.time, enabled = s.enabled }).ToList();
            awoken = false;
        }

        internal void Awake()
        {
            if (awoken) return;
            awoken = true;
            if (defaultClip != null && enabled) Play(defaultClip.name);
        }

        internal void Advance(float dt)
        {
            foreach (AnimationState s in states.Where(s => s.enabled))
            {
                s.time += dt;
                if (s.time > s.length) { s.enabled = false; s.time = 0; }
            }
        }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; }
        public override string ToString() => name + " " + color;
    }

    public class Renderer : Component
    {
        Material own;
        /// <summary>Each renderer's own copy of the material, as in Unity.</summary>
        public Material material { get => own; set => own = value; }
        internal override void OnCopied() => own = own == null ? null : new Material(own);
    }
}

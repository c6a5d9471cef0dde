// Part of the stand-in for the Unity engine: colliders, triggers, ray casts, the top-down camera and the NavMesh agent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider ? collider.transform : null; } }
    }

    public abstract class Collider : Component
    {
        static int ids;
        internal readonly int id = ids++;
        public bool enabled = true;
        public Vector3 center;
        internal bool Active { get { return enabled && !destroyed && go.Live; } }
        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal abstract float BoundRadius { get; }
        internal abstract float RayHit(Ray ray);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float WorldRadius
        {
            get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
        internal override float BoundRadius { get { return WorldRadius; } }
        internal override float RayHit(Ray ray)
        {
            var c = WorldCenter; float r = WorldRadius;
            var oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
            if (disc < 0) return -1;
            float t = -b - (float)Math.Sqrt(disc);
            return t >= 0 ? t : -1;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal Vector3 Half { get { var s = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
        internal override float BoundRadius { get { return Half.magnitude; } }
        internal override float RayHit(Ray ray)
        {
            var q = Quaternion.Inverse(transform.rotation); var h = Half;
            var o = q * (ray.origin - WorldCenter); var d = q * ray.direction;
            float tmin = 0, tmax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < -h[i] || o[i] > h[i]) return -1; continue; }
                float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                if (t1 > t2) { var x = t1; t1 = t2; t2 = x; }
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return -1;
            }
            return tmin;
        }
    }

    public static class Physics
    {
        const int AllLayers = -1;
        internal static HashSet<long> touching = new HashSet<long>();

        static IEnumerable<Collider> Live(int mask)
        {
            foreach (var c in Engine.components) if (c is Collider col && col.Active && (mask & (1 << col.go.layer)) != 0) yield return col;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Live(layerMask).Where(c => (new Shape(c).Closest(position) - position).sqrMagnitude <= radius * radius).ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (var c in Live(layerMask))
            {
                float t = c.RayHit(ray);
                if (t >= 0 && t <= maxDistance && t < best) { best = t; hitInfo.collider = c; }
            }
            if (!hitInfo.collider) return false;
            hitInfo.distance = best;
            hitInfo.point = ray.GetPoint(best);
            return true;
        }

        // a collider's world shape, taken once per physics step
        struct Shape
        {
            public Vector3 c, half; public Quaternion q; public float r; public bool sphere;
            public Shape(Collider col)
            {
                c = col.WorldCenter; q = col.transform.rotation; r = col.BoundRadius;
                sphere = col is SphereCollider; half = sphere ? Vector3.zero : ((BoxCollider)col).Half;
            }
            public Vector3 Closest(Vector3 p)
            {
                if (sphere) { var d = p - c; return d.magnitude <= r ? p : c + d.normalized * r; }
                var l = Quaternion.Inverse(q) * (p - c);
                l = new Vector3(Mathf.Clamp(l.x, -half.x, half.x), Mathf.Clamp(l.y, -half.y, half.y), Mathf.Clamp(l.z, -half.z, half.z));
                return c + q * l;
            }
        }

        static bool Overlap(Shape a, Shape b)
        {
            if (a.sphere) return b.sphere || (b.Closest(a.c) - a.c).sqrMagnitude <= a.r * a.r;
            if (b.sphere) return Overlap(b, a);
            return !Separated(a, b) && !Separated(b, a);
        }
        static bool Separated(Shape a, Shape b)
        {
            var d = b.c - a.c;
            Vector3[] ax = { a.q * Vector3.right, a.q * Vector3.up, a.q * Vector3.forward }, bx = { b.q * Vector3.right, b.q * Vector3.up, b.q * Vector3.forward };
            for (int i = 0; i < 3; i++)
            {
                float rb = 0;
                for (int j = 0; j < 3; j++) rb += Math.Abs(Vector3.Dot(bx[j], ax[i])) * b.half[j];
                if (Math.Abs(Vector3.Dot(d, ax[i])) > a.half[i] + rb) return true;
            }
            return false;
        }

        static bool Receives(Collider c)
        {
            foreach (var m in c.go.comps)
                if (m is MonoBehaviour && Engine.FindMethod(m.GetType(), "OnTriggerEnter") != null) return true;
            return false;
        }

        static void Tell(Collider self, Collider other)
        {
            foreach (var m in self.go.comps.ToArray()) if (m is MonoBehaviour mb && !mb.destroyed) Engine.Call(mb, "OnTriggerEnter", other, false);
        }

        // called once per physics step: OnTriggerEnter for each pair that begins to overlap
        internal static void StepTriggers()
        {
            var cols = Live(AllLayers).ToArray();
            var shapes = cols.Select(c => new Shape(c)).ToArray();
            var gos = cols.Select(c => (object)c.go).ToArray();
            var now = new HashSet<long>();
            var entered = new List<(Collider, Collider)>();
            var rec = cols.Select(Receives).ToArray();
            for (int i = 0; i < cols.Length; i++)
            {
                if (!rec[i]) continue;
                for (int j = 0; j < cols.Length; j++)
                {
                    // This skips only pairs on one game object and receiving pairs already seen
                    // the other way round. Nothing checks a trigger flag or a Rigidbody, so any
                    // two overlapping colliders with a receiver fire OnTriggerEnter. Unity, by
                    // contrast, needs a trigger collider and a Rigidbody in the pair.
                    if (rec[j] && j <= i || gos[i] == gos[j]) continue;
                    float r = shapes[i].r + shapes[j].r;
                    if ((shapes[i].c - shapes[j].c).sqrMagnitude > r * r || !Overlap(shapes[i], shapes[j])) continue;
                    int lo = Math.Min(cols[i].id, cols[j].id), hi = Math.Max(cols[i].id, cols[j].id);
                    long key = ((long)lo << 32) | (uint)hi;
                    if (now.Add(key) && !touching.Contains(key)) entered.Add((cols[i], cols[j]));
                }
            }
            touching = now;
            foreach (var (a, b) in entered)
            {
                if (a.Active && b.Active) Tell(a, b);
                if (a.Active && b.Active) Tell(b, a);
            }
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var c in Engine.components) if (c is Camera cam && cam.isActiveAndEnabled && cam.go.tag == "MainCamera") return cam;
                return null;
            }
        }
        // the camera looks straight down: a screen point (x, y) is the world point (x, z = y)
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, 1000f, p.y), Vector3.down); }
        public Vector3 WorldToScreenPoint(Vector3 w) { return new Vector3(w.x, w.z, 1000f - w.y); }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public bool isStopped;
        [NonSerialized] bool hasPath;
        [NonSerialized] Vector3 dest;
        public Vector3 destination { get { return hasPath ? dest : transform.position; } set { SetDestination(value); } }
        /// <summary>
        /// This is the straight-line distance to the destination, unlike Unity, which measures
        /// along the planned path.
        /// </summary>
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, dest) : 0f; } }
        public bool SetDestination(Vector3 target)
        {
            // Only being active is checked here. Unity also fails when the agent is not placed on
            // a NavMesh, a state this stub does not model.
            if (!isActiveAndEnabled) { Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh."); return false; }
            dest = target; hasPath = true; return true;
        }
        public void ResetPath() { hasPath = false; }
        internal override void OnEngineDisable() { ResetPath(); }
        /// <summary>
        /// The agent moves straight toward the destination by at most speed × dt per step, through
        /// anything in between and with no acceleration. Unity's agent instead follows a path on
        /// the baked NavMesh and accelerates.
        /// </summary>
        internal void Step(float dt)
        {
            if (!hasPath || isStopped) return;
            var d = dest - transform.position; float dist = d.magnitude;
            if (dist <= Math.Max(stoppingDistance, 1e-4f)) return;
            var dir = d / dist;
            transform.position += dir * Math.Min(speed * dt, dist);
            var flat = new Vector3(dir.x, 0, dir.z);
            if (flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
        }
    }

    public enum NavMeshBuildSourceShape { Mesh = 0, Terrain = 1 }

    // a plain holder: nothing in the game builds a NavMesh from these
    public struct NavMeshBuildSource
    {
        public NavMeshBuildSourceShape shape;
        public Object sourceObject;
        public Matrix4x4 transform;
        public int area;
    }
}

// Stand-in for the Unity engine (not Unity's code): a plain 2D physics step. Bodies fall by their
// gravity scale and move by their velocity in world space; overlapping colliders send trigger or
// collision messages, and a solid pair pushes the body out along y.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// angularDrag is only stored, and no rotation is simulated here, unlike Unity, which
        /// applies it to spinning bodies.
        /// </summary>
        public float gravityScale = 1f, mass = 1f, angularDrag = 0.05f;
        /// <summary>
        /// freezeRotation is only stored, since nothing in this stub ever rotates a body, unlike
        /// Unity.
        /// </summary>
        public bool isKinematic, freezeRotation;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        /// <summary>A force applied over one fixed step of 0.02 s.</summary>
        public void AddForce(Vector2 force)
        {
            if (!isKinematic) velocity += force / mass * 0.02f;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>
        /// A PolygonCollider2D falls back to this 1 by 1 box whatever its points are, and Bounds
        /// ignores rotation; Unity uses the real shape as it turns.
        /// </summary>
        internal virtual Vector2 Size => Vector2.one;

        internal void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector3 scale = transform.lossyScale, pos = transform.position;
            Vector2 half = new Vector2(Mathf.Abs(Size.x * scale.x), Mathf.Abs(Size.y * scale.y)) / 2f;
            Vector2 center = new Vector2(pos.x + offset.x * scale.x, pos.y + offset.y * scale.y);
            min = center - half;
            max = center + half;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override Vector2 Size => size;
    }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        const float Touch = 0.001f;
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step(float dt)
        {
            List<GameObject> live = Host.SceneObjects().Where(g => g.activeInHierarchy).ToList();
            List<Rigidbody2D> bodies = live.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
            // A dynamic body keeps its own world place when a parent body moves; a kinematic one
            // is carried along by its parent, then moved by its own velocity.
            List<Vector3> before = bodies.Select(b => b.transform.position).ToList();
            for (int i = 0; i < bodies.Count; i++)
            {
                Rigidbody2D b = bodies[i];
                if (!b.isKinematic) b.velocity = new Vector2(b.velocity.x, b.velocity.y - 9.81f * b.gravityScale * dt);
                Vector3 p = b.isKinematic ? b.transform.position : before[i];
                b.transform.position = new Vector3(p.x + b.velocity.x * dt, p.y + b.velocity.y * dt, p.z);
            }

            List<Collider2D> colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || ra == rb || a.destroyed || b.destroyed) continue;
                    if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !a.enabled || !b.enabled) continue;
                    a.Bounds(out Vector2 amin, out Vector2 amax);
                    b.Bounds(out Vector2 bmin, out Vector2 bmax);
                    if (amin.x > bmax.x + Touch || bmin.x > amax.x + Touch || amin.y > bmax.y + Touch || bmin.y > amax.y + Touch) continue;
                    (Collider2D, Collider2D) key = (a, b);
                    now.Add(key);
                    bool first = !contacts.Contains(key);
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a, b, first ? "OnTriggerEnter2D" : "OnTriggerStay2D");
                        continue;
                    }
                    if (ra != null && !ra.isKinematic) PushOut(ra, amin, amax, bmin, bmax);
                    else if (rb != null && !rb.isKinematic) PushOut(rb, bmin, bmax, amin, amax);
                    // Only the enter message is sent for solid contacts; unlike Unity,
                    // OnCollisionStay2D and OnCollisionExit2D are never sent.
                    if (first)
                    {
                        Host.Message(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
                        Host.Message(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
                    }
                }
            foreach ((Collider2D a, Collider2D b) in contacts)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && !a.destroyed && !b.destroyed)
                    Send(a, b, "OnTriggerExit2D");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Send(Collider2D a, Collider2D b, string message)
        {
            Host.Message(a.gameObject, message, b);
            Host.Message(b.gameObject, message, a);
        }

        static void PushOut(Rigidbody2D body, Vector2 min, Vector2 max, Vector2 otherMin, Vector2 otherMax)
        {
            bool above = (min.y + max.y) >= (otherMin.y + otherMax.y);
            float dy = above ? otherMax.y - min.y : otherMin.y - max.y;
            Vector3 p = body.transform.position;
            body.transform.position = new Vector3(p.x, p.y + dy, p.z);
            if (above ? body.velocity.y < 0 : body.velocity.y > 0) body.velocity = new Vector2(body.velocity.x, 0);
        }
    }
}

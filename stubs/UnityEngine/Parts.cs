// Plain stand-in for the Unity engine: 2D physics, sprites, animation, sound and UI, with no
// rendering and no speakers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 p = transform.InverseTransformPoint(point);
            return Math.Abs(p.x) <= size.x / 2f && Math.Abs(p.y) <= size.y / 2f;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        /// <summary>
        /// The outline, in local space.
        /// </summary>
        public Vector2[] points = new Vector2[0];

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 p = transform.InverseTransformPoint(point);
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i];
                Vector2 b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.OverlapPoint(point)).ToArray();
        }

        /// <summary>
        /// Moves each body's centre in small sub-steps, x then y; a sub-step into another object's
        /// collider is not taken and stops that part of the velocity.
        /// </summary>
        internal static void Step()
        {
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.velocity += gravity * (body.gravityScale * Time.fixedDeltaTime);
                Vector2 move = body.velocity * Time.fixedDeltaTime;
                int n = Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(move.x), Math.Abs(move.y)) / 0.05f));
                bool xFree = true;
                bool yFree = true;
                for (int i = 0; i < n; i++)
                {
                    xFree = xFree && (move.x == 0f || TryMove(body, new Vector2(move.x / n, 0f), now));
                    yFree = yFree && (move.y == 0f || TryMove(body, new Vector2(0f, move.y / n), now));
                }
                body.velocity = new Vector2(xFree ? body.velocity.x : 0f, yFree ? body.velocity.y : 0f);
            }
            foreach ((GameObject a, GameObject b) in now.Except(touching))
            {
                Send(a, b);
                Send(b, a);
            }
            touching = now;
        }

        static bool TryMove(Rigidbody2D body, Vector2 step, HashSet<(GameObject, GameObject)> now)
        {
            Vector3 next = body.transform.position + (Vector3)step;
            Collider2D hit = OverlapPointAll(next).FirstOrDefault(c => c.gameObject != body.gameObject);
            if (hit == null)
            {
                body.transform.position = next;
                return true;
            }
            now.Add((body.gameObject, hit.gameObject));
            return false;
        }

        static void Send(GameObject to, GameObject other)
        {
            foreach (MonoBehaviour b in to.components.OfType<MonoBehaviour>().ToList())
            {
                b.Send("OnCollisionEnter2D", new Collision2D { gameObject = other });
            }
        }
    }

    public class AnchoredJoint2D : Behaviour
    {
        public Vector2 anchor;
        public Vector2 connectedAnchor;
        public Rigidbody2D connectedBody;
    }

    /// <summary>
    /// An empty body: the joint holds nothing here, while in Unity a hinge joint keeps the two
    /// bodies pinned together at the anchors.
    /// </summary>
    public class HingeJoint2D : AnchoredJoint2D
    {
    }

    /// <summary>
    /// An empty body: the joint pulls nothing here, while in Unity a spring joint draws the
    /// connected body towards the set distance.
    /// </summary>
    public class SpringJoint2D : AnchoredJoint2D
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Only stores float parameters and plays nothing, while Unity's Animator drives animation from
    /// its controller.
    /// </summary>
    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// There are no speakers: a clip played prints its name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Slider : MonoBehaviour
    {
        public float maxValue;
        public float value;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

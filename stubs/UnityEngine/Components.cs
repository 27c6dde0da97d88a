// Stand-in for the Unity engine, not a rebuild of it: the built-in components that src/ uses.
// Nothing is drawn or heard, and no contacts are detected: the host delivers the messages, and
// the Physics2D queries answer from the live colliders' positions.
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        private Material m_material;

        /// <summary>This renderer's own material.</summary>
        public Material material { get { return m_material ?? (m_material = new Material()); } }
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX { get; set; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Stays true once played, so the host can tell a sound was played.</summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_name, m_tag;

        internal AnimatorStateInfo(string name, string tag)
        {
            m_name = name;
            m_tag = tag;
        }

        public bool IsName(string name) { return name == m_name; }
        public bool IsTag(string tag) { return tag == m_tag; }
    }

    /// <summary>Holds no controller: the host sets the current state with Play, and parameters
    /// drive nothing.</summary>
    public class Animator : Behaviour
    {
        private string m_state = "";

        public void SetBool(string name, bool value)
        {
        }

        public void SetFloat(string name, float value)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(m_state, "");
        }

        /// <summary>The host's part: makes stateName the current state; no state has a tag.</summary>
        public void Play(string stateName)
        {
            m_state = stateName;
        }
    }

    /// <summary>An orthographic view: 100 screen pixels to a world unit, with the screen's origin
    /// at the camera's position.</summary>
    public class Camera : Behaviour
    {
        /// <summary>The first live camera tagged MainCamera.</summary>
        public static Camera main { get { return Host.Live<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3(position.x / 100f, position.y / 100f, position.z);
        }
    }

    /// <summary>Mass 1 and no gravity: the physics step moves it by its velocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        /// <summary>Acts for one physics step.</summary>
        public void AddForce(Vector2 force)
        {
            velocity += force * Host.FixedStep;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        internal virtual float extent { get { return 0f; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override float extent { get { return radius; } }
    }

    public class Collision2D
    {
        /// <summary>The host's part: a contact with other.</summary>
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit2D
    {
    }

    public static class Physics2D
    {
        /// <summary>Does nothing here: contacts are not detected.</summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
        }

        /// <summary>A hit for each live collider that the ray passes within reach of; a negative
        /// distance reaches without limit.</summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 unit = direction.normalized;
            float reach = distance < 0f ? float.PositiveInfinity : distance;
            return Host.Live<Collider2D>().Where(c =>
            {
                Vector2 toCollider = (Vector2)c.transform.position - origin;
                float along = Mathf.Clamp(toCollider.x * unit.x + toCollider.y * unit.y, 0f, reach);
                return Vector2.Distance(origin + unit * along, c.transform.position) <= c.extent;
            }).Select(c => new RaycastHit2D()).ToArray();
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Host.Live<Collider2D>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0
                && Vector2.Distance(point, c.transform.position) <= radius + c.extent).ToArray();
        }
    }
}

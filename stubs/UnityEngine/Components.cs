// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use. They hold
// what is set so that it reads back; nothing is drawn, played or simulated beyond that.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal static Camera current;
        public float orthographicSize = 5f;
        public static Camera main
        {
            get
            {
                if (current != null && current.gameObject.activeInHierarchy) return current;
                GameObject go = GameObject.Find("Main Camera");
                return current = go == null ? null : go.GetComponent<Camera>();
            }
        }
        float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
            return new Vector3((p.x - c.x + halfWidth) / (2 * halfWidth), (p.y - c.y + halfHeight) / (2 * halfHeight), p.z - c.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer { }

    public class Animator : Behaviour
    {
        /// <summary>The last state played, for the host to read.</summary>
        public string CurrentState { get; private set; } = "";
        public void Play(string stateName) { CurrentState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { CurrentState = stateName; }
        public void Update(float deltaTime) { }
    }

    public class AudioSource : Behaviour
    {
        float vol = 1f;
        public AudioClip clip;
        public bool loop;
        public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
        public bool isPlaying { get; private set; }
        /// <summary>The clips started with PlayOneShot, in order, for the host to read.</summary>
        public readonly System.Collections.Generic.List<AudioClip> OneShots = new System.Collections.Generic.List<AudioClip>();
        public void Play() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { OneShots.Add(clip); }
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
        public class MainModule
        {
            public MinMaxGradient startColor;
        }
        readonly MainModule mainModule = new MainModule();
        public MainModule main { get { return mainModule; } }
    }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public bool simulated = true;
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = velocity + force / mass *  (mode == ForceMode2D.Force ? Host.FixedStep : 1f);
        }
        internal void Step(float dt)
        {
            if (simulated) transform.position = transform.position + (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        readonly ContactPoint2D[] contactPoints;
        public Collision2D(GameObject other, Vector2 point)
        {
            gameObject = other;
            contactPoints = new[] { new ContactPoint2D { point = point } };
        }
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public ContactPoint2D[] contacts { get { return contactPoints; } }
    }

    public class CanvasGroup : Component
    {
        float a = 1f;
        /// <summary>Clamped to 0..1, as Unity does.</summary>
        public float alpha { get { return a; } set { a = Mathf.Clamp01(value); } }
    }
}

// Stand-in for Unity's built-in components and services (UnityEngine): GUI elements, camera,
// sound, animation, particles, renderer, plain box physics, Screen, Resources and PlayerPrefs.
// Nothing is drawn or heard; each keeps the state that a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int height;
    }

    public class GUIElement : Component
    {
    }

    /// <summary>A picture on screen; transform.position x and y place it in the viewport.</summary>
    public class GUITexture : GUIElement
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public Texture texture;
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Vector2 pixelOffset;
        public int fontSize;
    }

    public class Camera : Component
    {
        public Color backgroundColor;

        /// <summary>The camera on the object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>A sound that plays for the length of its clip.</summary>
    public class AudioSource : Component
    {
        public float length = 1;
        private float end;

        public bool isPlaying => Time.time < end;

        public void Play() => end = Time.time + length;

        public void Stop() => end = 0;
    }

    public enum PlayMode
    {
        StopAll
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1, time;
    }

    public class Animation : Component, IEnumerable
    {
        public readonly List<AnimationState> states = new List<AnimationState>();
        private string playing;

        public bool Play(string animation, PlayMode mode)
        {
            playing = animation;
            return true;
        }

        public void CrossFade(string animation) => playing = animation;

        public bool IsPlaying(string animation) => playing == animation;

        public IEnumerator GetEnumerator() => states.GetEnumerator();
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>Whether a box of the given half sizes at the point overlaps this one.</summary>
        internal bool Overlaps(Vector3 point, Vector3 half)
        {
            var c = transform.position;
            return Math.Abs(point.x - c.x) < size.x / 2 + half.x && Math.Abs(point.y - c.y) < size.y / 2 + half.y && Math.Abs(point.z - c.z) < size.z / 2 + half.z;
        }
    }

    /// <summary>
    /// Moves its object: it lands on top of a solid box that it comes down on, and tells the
    /// object's scripts OnTriggerEnter each time it enters a trigger box.
    /// </summary>
    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public bool isGrounded;
        private readonly HashSet<BoxCollider> inside = new HashSet<BoxCollider>();

        public void Move(Vector3 motion)
        {
            var to = transform.position + motion;
            float feet = transform.position.y - height / 2;
            var boxes = Engine.scene.ToArray().SelectMany(g => g.components.OfType<BoxCollider>()).ToArray();
            isGrounded = false;
            foreach (var box in boxes.Where(b => !b.isTrigger))
            {
                var c = box.transform.position;
                float top = c.y + box.size.y / 2;
                if (motion.y <= 0 && Math.Abs(to.x - c.x) <= box.size.x / 2 && Math.Abs(to.z - c.z) <= box.size.z / 2 && feet >= top - 0.01f && to.y - height / 2 <= top)
                {
                    to.y = top + height / 2;
                    isGrounded = true;
                }
            }
            transform.position = to;
            foreach (var box in boxes.Where(b => b.isTrigger))
            {
                if (!box.Overlaps(to, new Vector3(radius, height / 2, radius)))
                    inside.Remove(box);
                else if (inside.Add(box))
                    gameObject.SendMessage("OnTriggerEnter", box);
            }
        }
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Resources
    {
        /// <summary>A texture from the Resources folder beside the program, or null.</summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            // A PNG file gives its height, big-endian, in bytes 20 to 23.
            var png = File.ReadAllBytes(file);
            return new Texture { name = path, height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] };
        }
    }

    /// <summary>Saved values, kept in a small text file beside the program as a phone keeps them.</summary>
    public static class PlayerPrefs
    {
        private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        private static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}

// A plain stand-in for the Unity engine (see README.md): the components and assets that the game's scripts call.
// No renderer, physics or audio engine: the state that the scripts read and write, and the little behaviour that
// their logic needs (an orthographic camera, sphere raycasts, clip timing, GUI buttons hit by the mouse).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Font : Object { }
    public class GUISkin : Object { public GUIStyle button = new GUIStyle(); }
    public class Collision { }

    public class AudioClip : Object { public float length = 1; }
    public class AnimationClip : Object { public float length = 1; }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
    }

    /// <summary>Each renderer has its own copy of the material it is given, as the engine's material property does.</summary>
    public class Renderer : Component
    {
        Material own = new Material();

        public Material material { get => own; set => own = value == null ? null : new Material(value); }

        internal override Component CloneFor(GameObject go)
        {
            var copy = (Renderer)base.CloneFor(go);
            copy.material = own;
            return copy;
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Font font;
        public int fontSize;
        public Material material = new Material();
    }

    public class ParticleAnimator : Component { public Color[] colorAnimation = new Color[5]; }
    public class ParticleSystem : Component { public float duration = 5; }

    public class Rigidbody : Component
    {
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
    }

    /// <summary>A sphere at its transform's position, of radius half the x scale unless the radius is set.</summary>
    public class Collider : Component
    {
        public float radius;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.GetComponent<Rigidbody>();
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        /// <summary>The nearest collider on an active object that the ray passes through within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = ray.direction * (1 / (float)Math.Sqrt(ray.direction.sqrMagnitude));
            foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
            {
                float r = c.radius > 0 ? c.radius : c.transform.localScale.x / 2;
                Vector3 toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, d), off = (toCentre - d * along).sqrMagnitude;
                if (off > r * r) continue;
                float half = (float)Math.Sqrt(r * r - off), t = along - half >= 0 ? along - half : 0;
                if (along + half >= 0 && t <= maxDistance && t < hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = t };
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Orthographic, looking along +z: orthographicSize world units from its centre to the top of the screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) * UnitsPerPixel, p.y + (position.y - Screen.height / 2f) * UnitsPerPixel, p.z), new Vector3(0, 0, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3((position.x - p.x) / UnitsPerPixel + Screen.width / 2f, (position.y - p.y) / UnitsPerPixel + Screen.height / 2f, position.z - p.z);
        }
    }

    /// <summary>Plays from Play until Stop or the clip's length has passed; every clip that starts is recorded.</summary>
    public class AudioSource : Behaviour
    {
        float playedAt;
        bool playing;
        public AudioClip clip;
        public float volume = 1;

        public bool isPlaying => playing && clip != null && Time.realtimeSinceStartup - playedAt < clip.length;

        public void Play()
        {
            if (clip == null) return;
            playing = true;
            playedAt = Time.realtimeSinceStartup;
            Host.Played.Add(clip.name);
        }

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) Host.Played.Add(clip.name);
        }
    }

    /// <summary>Runs each clip its length, then the next queued one; the last one keeps playing.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        readonly Queue<(string name, float queuedAt)> queue = new Queue<(string, float)>();
        string current;
        float startedAt;

        public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;

        bool Known(string name)
        {
            if (!clips.ContainsKey(name)) Debug.LogError("The animation state " + name + " could not be played because it couldn't be found!");
            return clips.ContainsKey(name);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            if (!Known(animation)) return;
            queue.Clear();
            current = animation;
            startedAt = Time.time;
        }

        public void PlayQueued(string animation)
        {
            if (!Known(animation)) return;
            if (current == null) CrossFade(animation, 0);
            else queue.Enqueue((animation, Time.time));
        }

        public bool IsPlaying(string name)
        {
            while (current != null && queue.Count > 0 && Time.time - startedAt >= clips[current].length)
            {
                var next = queue.Dequeue();
                startedAt = Math.Max(startedAt + clips[current].length, next.queuedAt);
                current = next.name;
            }
            return current == name;
        }
    }

    public class GUIStyleState { public Color textColor = Color.black; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>Records what it draws for the host; a button is pressed when the mouse went down inside it this frame.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void Label(Rect position, string text) => Host.Drawn.Add("label \"" + text + "\" at " + position);

        public static void Label(Rect position, string text, GUIStyle style) =>
            Host.Drawn.Add("label \"" + text + "\" at " + position + ", size " + style.fontSize + ", " + style.alignment + ", " + style.normal.textColor);

        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, "button " + image?.name);

        public static bool Button(Rect position, string text)
        {
            Host.Drawn.Add(text + " at " + position);
            Vector3 mouse = matrix.InverseMultiplyPoint(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
            return Input.mouseDown && position.Contains(mouse);
        }
    }
}

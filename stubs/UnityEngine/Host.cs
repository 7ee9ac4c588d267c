// A plain stand-in for the Unity engine (see README.md): the members that Unity does not have, for the host (the
// example and the tests) to do the editor's and the player's part: register the scenes in build order, step frames,
// set the next frame's input, read what was played and drawn, keep prefabs out of the scene, give scripts placeholder art, reset between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float wakeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frameCount;

        /// <summary>The name of every clip that started, in order.</summary>
        public static readonly List<string> Played = new List<string>();
        /// <summary>The labels and buttons that the last frame's OnGUI drew.</summary>
        public static readonly List<string> Drawn = new List<string>();
        public static bool QuitAsked => Application.quitAsked;

        /// <summary>Registers the next scene of the build order: its name and the builder that makes its objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Loads a scene now, as the player does with the first scene.</summary>
        public static void Load(string name)
        {
            Application.LoadLevel(name);
            ApplyLoad();
        }

        /// <summary>Keeps a prefab (and its children) out of the scene: no messages reach it and no Find sees it.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            prefab.inScene = false;
            return prefab;
        }

        /// <summary>Gives every unset asset field of a script a blank placeholder named after the field, as the editor's inspector holds art.</summary>
        public static T Placeholders<T>(T script)
        {
            foreach (FieldInfo field in script.GetType().GetFields())
            {
                Type type = field.FieldType == typeof(Texture) ? typeof(Texture2D) : field.FieldType;
                if (field.GetValue(script) != null || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) continue;
                var asset = (Object)Activator.CreateInstance(type);
                asset.name = field.Name;
                field.SetValue(script, asset);
            }
            return script;
        }

        public static void KeyUp(KeyCode key) => Input.keysUp.Add(key);

        /// <summary>The left mouse button goes down at this position (pixels from the bottom left) next frame.</summary>
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.mouseDown = true;
        }

        public static void Touch(TouchPhase phase, float x, float y) => Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });

        public static void Seed(int seed) => Random.source = new System.Random(seed);

        public static void Frames(int count, float seconds = 0.02f)
        {
            for (int i = 0; i < count; i++) Frame(seconds);
        }

        public static void Frame(float seconds = 0.02f)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += seconds;
            RunStarts();
            Each("FixedUpdate");
            Each("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frameCount > r.frame && Time.time >= r.wakeAt && !Advance(r)) routines.Remove(r);
            }
            Each("LateUpdate");
            Each("OnPreCull", b => b.GetComponent<Camera>() != null);
            Drawn.Clear();
            foreach (MonoBehaviour b in Behaviours())
            {
                GUI.matrix = Matrix4x4.identity;
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) b.Call("OnGUI");
            }
            while (RunStarts()) { }
            ApplyDestroys();
            if (Application.pendingLevel != null) ApplyLoad();
            Input.keysUp.Clear();
            Input.touches.Clear();
            Input.mouseDown = false;
        }

        public static void Reset()
        {
            objects.Clear();
            pendingDestroys.Clear();
            scenes.Clear();
            routines.Clear();
            Played.Clear();
            Drawn.Clear();
            PlayerPrefs.DeleteAll();
            Input.keysUp.Clear();
            Input.touches.Clear();
            Input.mouseDown = false;
            Input.mousePosition = new Vector3();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Screen.width = 1920;
            Screen.height = 1080;
            Application.loadedLevel = 0;
            Application.loadedLevelName = "";
            Application.pendingLevel = null;
            Application.quitAsked = false;
            GUI.matrix = Matrix4x4.identity;
            Seed(0);
            frameCount = 0;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.frame = frameCount;
            r.wakeAt = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        static MonoBehaviour[] Behaviours() =>
            Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();

        static void Each(string message, Func<MonoBehaviour, bool> only = null)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy && (only == null || only(b))) b.Call(message);
        }

        static bool RunStarts()
        {
            bool any = false;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started || !b.enabled || !b.gameObject.activeInHierarchy) continue;
                b.started = any = true;
                b.Call("Start");
            }
            return any;
        }

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
                foreach (Component c in g.components) c.destroyed = true;
                g.transform.parent = null;
                objects.Remove(g);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        static void ApplyDestroys()
        {
            foreach (Object o in pendingDestroys.ToArray()) Kill(o);
            pendingDestroys.Clear();
        }

        /// <summary>Loads the pending scene; the destroys that its builder and their Awakes ask for take effect before its first frame.</summary>
        static void ApplyLoad()
        {
            int index = Application.pendingLevel.Value;
            Application.pendingLevel = null;
            foreach (GameObject g in GameObject.Live().Where(g => g.transform.parent == null && !g.kept)) Kill(g);
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
            ApplyDestroys();
        }
    }
}

// A plain stand-in for the Unity engine (see README.md): the engine state that the game's scripts read and set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float realtimeSinceStartup { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static int sleepTimeout;

        /// <summary>
        /// The fullscreen argument is ignored here; Unity's SetResolution also switches fullscreen
        /// on or off with it.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum KeyCode { Escape = 27 }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly List<KeyCode> keysUp = new List<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static bool mouseDown;

        public static Vector3 mousePosition;
        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        /// <summary>"Fire1" is the left mouse button (or a tap).</summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && mouseDown;
    }

    public static class Application
    {
        internal static int? pendingLevel;
        internal static bool quitAsked;

        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isLoadingLevel => pendingLevel != null;

        /// <summary>Loads at the end of the frame; a scene that is not registered logs an error and nothing loads.</summary>
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Host.scenes.Count) pendingLevel = index;
            else Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
        }

        public static void LoadLevel(string name)
        {
            int index = Host.scenes.FindIndex(s => s.name == name);
            if (index >= 0) pendingLevel = index;
            else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }

        /// <summary>
        /// Unlike Unity, which loads in the background over several frames and returns an
        /// AsyncOperation, these return nothing and load at the frame's end as LoadLevel does.
        /// </summary>
        public static void LoadLevelAsync(int index) => LoadLevel(index);
        public static void LoadLevelAsync(string name) => LoadLevel(name);
        /// <summary>
        /// Only records the request; Unity closes the player.
        /// </summary>
        public static void Quit() => quitAsked = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only ints, held in memory; Unity also stores floats and strings and keeps them between
        /// runs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>Every object of the type in the scene, inactive ones included, as an array of that type.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            Object[] found = GameObject.Live().SelectMany(g => g.components.Cast<Object>().Prepend(g))
                .Where(type.IsInstanceOfType).ToArray();
            var result = (Object[])Array.CreateInstance(type, found.Length);
            found.CopyTo(result, 0);
            return result;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

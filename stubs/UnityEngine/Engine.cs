// Stand-in for the Unity engine, not a rebuild of it: time, input, logging, coroutine yields and
// attributes, as far as src/ calls them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        A, D, S, W, Space, Escape
    }

    /// <summary>Answers what the host fed for this frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<int> s_buttonsDown = new HashSet<int>();
        internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return s_buttonsDown.Contains(button); }
        public static float GetAxis(string axisName) { return s_axes.TryGetValue(axisName, out float value) ? value : 0f; }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>Only notes the call, for the host.</summary>
        public static void Quit() { Host.quitCalled = true; }
    }

    public class WaitForSeconds
    {
        internal readonly float m_seconds;

        /// <summary>Counts scaled time.</summary>
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public class Coroutine
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}

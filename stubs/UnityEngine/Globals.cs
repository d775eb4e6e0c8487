// Stand-in for Unity's input, time, log and application calls (UnityEngine), so the game's scripts
// run outside Unity; it is not the engine. The host sets the input for a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Set by the host for one frame; the frame loop releases them at its end.
        public static readonly HashSet<string> heldKeys = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(string name) => heldKeys.Contains(name);
        public static bool GetKey(KeyCode key) => heldKeys.Contains(key.ToString().ToLowerInvariant());
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        internal static void Clear()
        {
            heldKeys.Clear();
            axes.Clear();
        }
    }

    public enum KeyCode
    {
        Q = 113,
    }

    public static class Time
    {
        /// <summary>Every frame lasts the same time here.</summary>
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>Read by the host, which ends its loop.</summary>
        public static bool quitCalled { get; internal set; }

        public static void Quit() => quitCalled = true;
    }
}

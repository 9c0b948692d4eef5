/*
 * Stands in for the Unity engine's input, time, console and inspector attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, W, S, LeftArrow, RightArrow, UpArrow, DownArrow, LeftControl, Mouse0, Q, Alpha1, Alpha2, P, T
    }

    // The default axes and buttons: negative keys, then positive keys.
    public static class Input
    {
        internal static KeyCode[] held = new KeyCode[0];
        internal static KeyCode[] down = new KeyCode[0];

        /// <summary>
        /// Only these three names are known; any other name throws KeyNotFoundException from this
        /// dictionary, where Unity throws ArgumentException for an input that is not set up.
        /// </summary>
        static readonly Dictionary<string, KeyCode[][]> buttons = new Dictionary<string, KeyCode[][]>
        {
            { "Horizontal", new[] { new[] { KeyCode.A, KeyCode.LeftArrow }, new[] { KeyCode.D, KeyCode.RightArrow } } },
            { "Vertical", new[] { new[] { KeyCode.S, KeyCode.DownArrow }, new[] { KeyCode.W, KeyCode.UpArrow } } },
            { "Fire1", new[] { new KeyCode[0], new[] { KeyCode.LeftControl, KeyCode.Mouse0 } } },
        };

        // -1, 0 or 1, with no smoothing.
        public static float GetAxis(string axisName)
        {
            KeyCode[][] keys = buttons[axisName];
            return (keys[1].Any(held.Contains) ? 1 : 0) - (keys[0].Any(held.Contains) ? 1 : 0);
        }

        public static bool GetButton(string buttonName)
        {
            return buttons[buttonName].SelectMany(k => k).Any(held.Contains);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttons[buttonName].SelectMany(k => k).Any(down.Contains);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }
    }

    // A frame is 0.02 s of game time, scaled.
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime
        {
            get { return 0.02f * timeScale; }
        }
    }

    // The console is standard error.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}

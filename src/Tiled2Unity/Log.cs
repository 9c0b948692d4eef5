/*
 * Writes messages to standard output with Console.WriteLine rather than the Unity console. The
 * format overload builds the string first, and Enabled, which is always true, gates both
 * overloads.
 */
using System;

namespace Tiled2Unity
{
    // For when we don't want to log to unity console 
    public static class Log
    {
        static readonly bool Enabled = true;

        public static void Report(string msg)
        {
            if (Enabled)
            {
                Console.WriteLine(msg);
            }
        }

        public static void Report(string fmt, params object[] args)
        {
            string msg = string.Format(fmt, args);
            Report(msg);
        }
    }
}

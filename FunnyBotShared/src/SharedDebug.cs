/*
 * Passes internal log lines to LineHook if the host has set one, and otherwise drops them.
 */
using System;

namespace FunnyBotShared
{
    public static class SharedDebug
    {
        public static Action<string> LineHook;
        internal static void Line(string str)
        {
            LineHook?.Invoke(str);
        }
    }
}

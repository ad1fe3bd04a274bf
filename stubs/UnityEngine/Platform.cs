// Stand-in for Unity's Time, Screen, Application, SystemLanguage and Debug.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Engine.Now;
    }

    public static class Screen
    {
        /// <summary>
        /// This width is settable and starts at 1080, unlike Unity, where it is read-only and comes
        /// from the screen.
        /// </summary>
        public static int width { get; set; } = 1080;
    }

    public enum SystemLanguage
    {
        Afrikaans,
        Czech,
        Dutch,
        English,
        French,
        German,
        Italian,
        Portuguese,
        Slovak,
        Spanish,
        Unknown
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        // Raised by Quit; the host reads it and ends.
        public static bool quitRequested { get; set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

// A stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts in
// src/ call.
namespace UnityEngine
{
    public class MonoBehaviour { }

    public class Sprite
    {
        public string name;
    }

    public static class Random
    {
        // The integer overload excludes the upper bound.
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.Error.WriteLine(message);
        public static void LogWarning(object message) => System.Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }

    public class Image
    {
        public Sprite sprite;
    }

    public class Button
    {
        public bool interactable = true;
    }
}

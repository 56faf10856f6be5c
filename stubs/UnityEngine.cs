// Stand-in for UnityEngine: only what Zero Palette uses.
namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Prints to standard output here, unlike Unity, which writes to its own console and log.
        /// </summary>
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public struct Vector2(float x, float y)
    {
        public float x = x;
        public float y = y;
    }
}

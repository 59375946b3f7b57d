// Stand-in for the Unity engine, which is not rebuilt here: only the Debug.Log that the ads code
// calls, written to the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

// Stand-in for the Unity Ads package (UnityEngine.Advertisements); there is no ad network here.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        // False: no ad network here; only a test sets it.
        public static bool readyForTest;

        public static bool IsReady()
        {
            return readyForTest;
        }

        public static void Show()
        {
            Console.WriteLine("Unity ad shown");
        }
    }
}

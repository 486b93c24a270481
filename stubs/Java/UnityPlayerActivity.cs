// Stand-in for the Android activity com.unity3d.player.UnityPlayerActivity, reached through
// AndroidJavaClass: a toast is printed.
using System;

namespace com.unity3d.player
{
    public static class UnityPlayerActivity
    {
        public static void ZjzToast(string text)
        {
            Console.WriteLine("Toast: " + text);
        }
    }
}

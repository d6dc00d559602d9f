// Stand-in for the Java class com.unity3d.player.UnityPlayer: the activity the robot link is
// started with.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
    }
}

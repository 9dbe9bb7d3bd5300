/*
 * Sends a share request to a Java class through the Unity Android bridge. The Java class and the
 * current activity are loaded lazily on first use of ShareAndroid and then kept in static fields.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour
{
    public static SocialManager self;

    private static AndroidJavaObject currentActivity;
    private static AndroidJavaClass shareAndroid;
    /// <summary>
    /// Also fills currentActivity as a side effect, so currentActivity is only valid after this
    /// getter has run once.
    /// </summary>
    private static AndroidJavaClass ShareAndroid
    {
        get
        {
            if (shareAndroid == null)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                shareAndroid = new AndroidJavaClass("com.synolin.share.ShareAndroid");
            }
            return shareAndroid;
        }
    }
	// Use this for initialization
	void Awake ()
	{
	    self = this;
	}

    void Start()
    {
    }

    public static void AndroidShare(string title, string content)
    {
        // The share bridge exists only on Android.
        if (Application.platform != RuntimePlatform.Android)
            return;

        // C# evaluates the ShareAndroid receiver before the arguments, so currentActivity is
        // already loaded when it is passed.
        ShareAndroid.CallStatic("Share", currentActivity, title, content);
    }
}

/*
 * Opens this game's listing in the platform store when DownloadGenuine is called.
 */
using UnityEngine;

public class GenuineVerify : MonoBehaviour {
	void DownloadGenuine () {
        Application.OpenURL ("market://details?id=com.melmelin.tinybeechristmas");
    }
}

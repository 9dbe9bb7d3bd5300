// Stand-ins for the ad services: Chartboost (interstitials), Leadbolt (start ads) and AdMob
// (banner). No ad network is reached; each logs what it was asked and keeps the state its callers read.
using UnityEngine;

public static class ChartboostController
{
	static bool cached;

	public static void init()
	{
		cached = false;
		Debug.Log("Chartboost init");
	}

	public static void cache()
	{
		cached = true;
		Debug.Log("Chartboost cache");
	}

	public static bool isReady() => cached;

	/// <summary>Shows the cached ad and uses it up.</summary>
	public static void show()
	{
		cached = false;
		Debug.Log("Chartboost show");
	}
}

public static class LeadboltAndroid
{
	public static void showAd() => Debug.Log("Leadbolt showAd");
}

public class AdMobController : MonoBehaviour
{
	public static AdMobController self;

	void Awake()
	{
		self = this;
	}

	public void CreateAd()
	{
		Debug.Log("AdMob banner created");
	}

	public void DestroyAd()
	{
		Debug.Log("AdMob banner destroyed");
	}
}

// Stand-ins for the sign-in service (Google Play games), Flurry analytics and the result logger:
// no server is reached; each logs what it was asked and keeps the state its callers read.
using System;
using UnityEngine;

public class PlayServiceManager : MonoBehaviour
{
	public static PlayServiceManager self;
	public static event Action signInEvent;
	bool signedIn;

	void Awake()
	{
		self = this;
	}

	public bool IsSignIn() => signedIn;

	/// <summary>Signs in at once and raises signInEvent.</summary>
	public void SignIn()
	{
		signedIn = true;
		Debug.Log("Play services signed in");
		signInEvent?.Invoke();
	}

	public void SignOut()
	{
		signedIn = false;
		Debug.Log("Play services signed out");
	}

	public void ShowLeadboard() => Debug.Log("Play services show leaderboard");
	public void ShowAchievements() => Debug.Log("Play services show achievements");
	public void SubmitScore(string leaderboard, int score) => Debug.Log("Play services submit score " + score + " to " + leaderboard);
	public void UnlockAchievement(string achievement) => Debug.Log("Play services unlock achievement " + achievement);
}

public static class FlurryUtil
{
	public static void EndSession() => Debug.Log("Flurry session ended");
}

public static class ResultLogger
{
	public static void logObject(object result) => Debug.Log("result " + result);
}

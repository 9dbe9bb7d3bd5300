/*
 * Shows its tutorial step on entry and stores itself in self, so OnRevive can show that step
 * again.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour {

	public static TutorialTrigger self;
	public TutorialType type;

	void OnTriggerEnter()
	{
		self = this;
		ChallengeRunningPanel.self.ShowTutorial(type);
	}

	public void OnRevive()
	{
		ChallengeRunningPanel.self.ShowTutorial(type);
	}
}

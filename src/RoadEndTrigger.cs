/*
 * Sets the player's revive point to this trigger once per activation; OnEnable re-arms it when the
 * object is enabled again.
 */
using UnityEngine;

public class RoadEndTrigger : MonoBehaviour
{

    private bool isTriggered;

    void OnTriggerEnter()
    {
        if (isTriggered)
            return;

        isTriggered = true;

        Player.self.SetReviveTrans(transform);
    }

    void OnEnable()
    {
        this.isTriggered = false;
    }
}

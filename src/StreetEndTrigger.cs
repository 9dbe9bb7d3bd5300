/*
 * Reports its street and index to MapManager once per activation; enabling the object again
 * re-arms it for reuse.
 */
using UnityEngine;

public class StreetEndTrigger : MonoBehaviour
{

    public StreetUtil myStreetUtil;
    public int index;
    private bool isTriggered;
    void OnTriggerEnter()
    {
        if (isTriggered)
            return;

        isTriggered = true;

        MapManager.self.TriggerEnd(myStreetUtil, index);
    }

    void OnEnable()
    {
        this.isTriggered = false;
    }
}

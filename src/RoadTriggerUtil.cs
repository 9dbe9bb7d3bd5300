/*
 * Turns this object's collider back on every time the object is enabled.
 */
using UnityEngine;

public class RoadTriggerUtil : MonoBehaviour
{

    void OnEnable()
    {
        collider.enabled = true;
    }
}

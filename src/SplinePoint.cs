/*
 * Serializable record of one path point: position, rotation, forward vector, next index, time
 * value and last-point flag.
 */
using UnityEngine;

[System.Serializable]
public class SplinePoint
{
    public Vector3 point;
    public Quaternion rotation;
    public int nextIndex;
    public float preTime;
    public bool isLastIndex;
    public Vector3 forward;
}

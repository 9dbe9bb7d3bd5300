/*
 * Input gestures and game states; pausing needs normal, and revive restores normal.
 */
using UnityEngine;

public enum Gesture {
    none,
    up,
    down,
    left,
    right,
    click,
}

public enum GameState {
	initing,
	normal,
	idle,
	dead,
	pause,
	levelEnd,
}

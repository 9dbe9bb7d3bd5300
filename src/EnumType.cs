/*
 * Option sets for wrap, orientation and end-point handling, declared as plain enums.
 */
using UnityEngine;

public enum eWrapMode {
    ONCE,
    LOOP,
}
public enum eOrientationMode {
	NODE,
	TANGENT,
}
public enum eEndPointsMode {
	AUTO,
	AUTOCLOSED,
	EXPLICIT,
}

/*
 * Label languages with fixed numeric codes, and the tutorial hint kinds RunningPanel shows.
 */
using UnityEngine;

public enum LabelLanguage {
	english = 0,
	chinese = 1,
	korea = 2,
	japanese = 3,
	russia = 4,
	spain = 5,
}

public enum TutorialType {slide,jump,turn,tilt}

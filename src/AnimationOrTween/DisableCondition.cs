/*
 * Disable after reverse (-1), after forward (1), or never (0).
 */
namespace AnimationOrTween {
    public enum DisableCondition
    {
		DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}

/*
 * Either leave the object alone or enable it, then play.
 */
namespace AnimationOrTween {
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }
}

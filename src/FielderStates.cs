/// <summary>
/// Fielder states set by FielderControl; grabbing the ball is the fielder's dive for it, which
/// holds the pose until the throw.
/// </summary>
public static class FielderStates
{
    public const int STATE_GRAB = (int) FielderAnimationState.DIVING;
}

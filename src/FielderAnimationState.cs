/// <summary>
/// Fielder animator state named in code; the running and standing states are plain numbers beside
/// it (1, 2, 3 and 6).
/// </summary>
public enum FielderAnimationState
{
    DIVING = 4
}

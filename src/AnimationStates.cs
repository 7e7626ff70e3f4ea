/// <summary>
/// Batsman animator states named in code; the shot and reset states are plain numbers beside them
/// (2-6, 8, 11, 13, 15, 19), so these take values those leave free.
/// </summary>
public enum AnimationStates
{
    START_RUNNING = 1,
    START_RUNNING_BACK = 7,
    DIVE = 9,
    SEC_END_END_LB = 10,
    TO_IDLE_FRONT = 12,
    TO_IDLE_SIDE = 14
}

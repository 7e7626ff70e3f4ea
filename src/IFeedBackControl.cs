/// <summary>
/// Contract taking an integer state number and a separate boolean setting.
/// </summary>
public interface IFeedBackControl
{
    void SetState(int n);

    void Set(bool em);
}

/// <summary>
/// Contract taking an integer state number and an activation flag.
/// </summary>
public interface IGiftControl
{
    void SetState(int n);

    void ToggleActivate(bool em);
}

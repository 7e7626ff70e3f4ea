/// <summary>
/// Toggles touch input; the tap and swipe flags default to true when omitted.
/// </summary>
public interface IInputable
{
    void ToggleTouch(bool em, bool tap = true, bool sw = true);
}

/// <summary>
/// Contract for an object that handles a touch going down and coming up.
/// </summary>
public interface ITouchable
{
    void OnTouchDown();

    void OnTouchUp();
}

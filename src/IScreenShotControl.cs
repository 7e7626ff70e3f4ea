/// <summary>
/// Contract with one member: SetState takes an integer state number.
/// </summary>
public interface IScreenShotControl
{
    void SetState(int n);
}

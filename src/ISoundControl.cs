/// <summary>
/// Contract with one member: SetState takes an integer state number.
/// </summary>
public interface ISoundControl
{
    void SetState(int n);
}

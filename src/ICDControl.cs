/// <summary>
/// Contract with one member: SetState takes an integer state number.
/// </summary>
public interface ICDControl
{
    void SetState(int n);
}

/// <summary>
/// Contract with one member: SetState takes an integer state number.
/// </summary>
public interface IStoreItemControl
{
    void SetState(int n);
}

/// <summary>
/// Contract with one member: SetState takes an integer state number.
/// </summary>
public interface IFreeTeamGift
{
    void SetState(int n);
}

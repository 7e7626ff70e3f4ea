/// <summary>
/// Contract for a third umpire: an integer state, plus coin and view-ad button handlers.
/// </summary>
public interface IThirdUmpireControl
{
    void SetState(int n);

    void DRSCoinButton();

    void DRSViewAdButton();
}

/// <summary>
/// Game-over screen contract: its state and the score it shows.
/// </summary>
public interface IOverGUIControl
{
    void SetState(int n);

    void SetScore(int sc);
}

/// <summary>
/// Contract for level GUI state, score, field name, wait time and tap handling.
/// </summary>
public interface ILevelGUIControl
{
    void SetState(int n);

    void SetScore(int sc);

    void SetFieldName(string st);

    void SetWaitTime(float wt);

    void KillAllTap();
}

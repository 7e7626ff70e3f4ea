/// <summary>
/// Contract to show or hide a panel with one flag.
/// </summary>
public interface IPanelControl
{
    void ShowPanel(bool em);
}

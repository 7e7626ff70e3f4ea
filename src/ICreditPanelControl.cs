/// <summary>
/// Contract to show or hide a credit panel with one flag.
/// </summary>
public interface ICreditPanelControl
{
    void ShowPanel(bool em);
}

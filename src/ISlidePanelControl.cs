/// <summary>
/// Contract to make a sliding panel active or inactive with one flag.
/// </summary>
public interface ISlidePanelControl
{
    void ToggleActive(bool em);
}

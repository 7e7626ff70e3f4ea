/// <summary>
/// Contract to activate or deactivate a scroll view and its setting button.
/// </summary>
public interface IScrollControl
{
    void ToggleActivate(bool em);

    void Deactive_SettingButton();

    void DeactiveYourself();
}

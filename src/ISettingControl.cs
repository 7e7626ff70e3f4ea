/// <summary>
/// Contract for settings: show or play them, and toggle mute, dive, shake and button.
/// </summary>
public interface ISettingControl
{
    void ShowSetting(bool em);

    void PlaySetting(bool em);

    void ToggleMute(bool em);

    void ToggleDive(bool em);

    void ToggleShake(bool em);

    void ToggleButton(bool em);
}

/// <summary>
/// Contract for the HUD. It sets run and ball totals, updates balls and score, stores a highscore,
/// toggles buttons, panels and the HUD, and shows tutorials.
/// </summary>
public interface IHUDControl
{
    void SetHUDVariables(int totalRuns, int currRuns, int totalBall, int currBalls);

    void StoreHighscore(int newHighscore);

    void UpdateBalls(int n);

    void UpdateScore(int n, int r);

    float ExtraTime();

    void ShowUPText();

    void ToggleSixButton(bool em);

    void ToggleDiveButton(bool em);

    void TogglePanel(bool em);

    void ToggleHUD(bool em);

    void ToggleHudOn(bool em);

    void ShowTutorial(int n);

    void ActiveIt();
}

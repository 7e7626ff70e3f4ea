/// <summary>
/// Contract to spawn coins from an integer count and reset them.
/// </summary>
public interface ICoinSpawner
{
    void SpawnCoin(int n);

    void ResetCoins();
}

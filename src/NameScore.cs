/// <summary>
/// Pairs a player name with a score, both held as strings.
/// </summary>
public struct NameScore
{
    public string playerName;

    public string score;
}

/// <summary>
/// Holds a string, an objective number and a detail value together for sorting.
/// </summary>
public struct SortData
{
    public string tempString;

    public int tempObjectiveNum;

    public int tempDetail;
}

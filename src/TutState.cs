/// <summary>
/// Eight ordered states, FirstTime 0 through AllComplete 7; default is FirstTime.
/// </summary>
public enum TutState
{
    FirstTime,
    SecondTime,
    ThirdTime,
    FourthTime,
    FifthTime,
    FirstComplete,
    PowerTime,
    AllComplete
}

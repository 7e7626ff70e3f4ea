/// <summary>
/// Three gender values; Unknown is zero, so it is the default.
/// </summary>
public enum GoogleGender
{
    Unknown,
    Male,
    Female
}

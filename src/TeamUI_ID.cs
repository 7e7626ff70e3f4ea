/// <summary>
/// Ten team identifiers numbered 0 to 9 in the listed order, SRH first.
/// </summary>
public enum TeamUI_ID
{
    SRH,
    SouthAfrica,
    England,
    India,
    NewZealand,
    CSK,
    NAM,
    KKR,
    UAE,
    KXIP
}

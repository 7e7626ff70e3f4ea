/// <summary>
/// Names the game's sounds. Members number from 0 in order, so BG is 0 and GiftBounce is 26. Adding
/// a member in the middle shifts every later value.
/// </summary>
public enum SoundList
{
    BG,
    CollectCoin,
    CollectDive,
    NotOut,
    Out,
    PerfectRun,
    RandomCrowd1,
    RandomCrowd2,
    RandomCrowd3,
    RandomCrowd4,
    ShortRun,
    ShotHit1,
    ShotHit2,
    ShotHit3,
    ShotHitSix,
    SixSiddhu,
    SlowRun,
    ThirdUmpireTickTock,
    UseDive,
    IntroFX,
    CoinToss,
    ButtonClick,
    StumpsBreak,
    Victory,
    WinGift,
    WinPrize,
    GiftBounce
}

/*
 * NewTeams starts at 1, so the others are 2 and 3, and the default 0 matches no member.
 */
using System;

[Serializable]
public enum Rewards
{
    NewTeams = 1,
    PerfectRunCount,
    OverthrowsPercentage
}

/*
 * Six serializable difficulty modes, two each for Easy, Medium and Hard, numbered 0 to 5.
 */
using System;

[Serializable]
public enum Modes
{
    Easy1,
    Easy2,
    Medium1,
    Medium2,
    Hard1,
    Hard2
}

/*
 * One serializable objective: display text, a place index, a limit and an integer details array.
 */
using System;

[Serializable]
public struct ObjectivesData
{
    public string displayText;

    public int detailPlace;

    public int limit;

    public int[] details;
}

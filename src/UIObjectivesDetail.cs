/*
 * Serializable pair of display text and place index, like the first two ObjectivesData fields.
 */
using System;

[Serializable]
public struct UIObjectivesDetail
{
    public string displayText;

    public int detailPlace;
}

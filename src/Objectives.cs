/*
 * Serializable group of a mode's name, its Modes value and its objective entries.
 */
using System;

[Serializable]
public struct Objectives
{
    public string modeName;

    public Modes mode;

    public ObjectivesData[] objectives;
}

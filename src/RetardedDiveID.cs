/*
 * Three dive identifiers, DIVE2, DIVE3 and DIVE5, valued 0, 1 and 2.
 */
using UnityEngine;

public enum RetardedDiveID
{
    DIVE2,
    DIVE3,
    DIVE5
}

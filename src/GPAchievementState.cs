/*
 * Achievement states numbered by position, so STATE_HIDDEN takes the value 2.
 */
using UnityEngine;
public enum GPAchievementState {
	STATE_UNLOCKED,     // = 0
	STATE_REVEALED,     // = 1
	STATE_HIDDEN
}

/*
 * Leaderboard time spans; ALL_TIME comes after WEEK and so takes the value 2.
 */
using UnityEngine;
public enum GPBoardTimeSpan {
	TODAY = 0, 
	WEEK = 1,            			
	ALL_TIME             
}

/*
 * Three dive identifiers, numbered 0, 1 and 2 in declaration order.
 */
using UnityEngine;

public enum DiveID {

	DIVE3,
	DIVE5,
	DIVE8

}

/*
 * Two collection scopes, global and friends, numbered in declaration order.
 */
using UnityEngine;
public enum GPCollectionType {
	GLOBAL,     // = 0
	FRIENDS 	// = 1
}

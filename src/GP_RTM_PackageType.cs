/*
 * Two package delivery kinds, RELIABLE at 0 and UNRELIABLE at 1.
 */
using UnityEngine;

public enum GP_RTM_PackageType {
	RELIABLE, UNRELIABLE
}

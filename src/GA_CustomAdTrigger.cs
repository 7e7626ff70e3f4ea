/*
 * Serializable record tying an event category and event ID to an ad network.
 */
using System;
using UnityEngine;

[Serializable]
public class GA_CustomAdTrigger
{
	[SerializeField]
	public GA_AdSupport.GAEventCat eventCat;

	[SerializeField]
	public GA_AdSupport.GAAdNetwork AdNetwork;

	[SerializeField]
	public string eventID = string.Empty;
}

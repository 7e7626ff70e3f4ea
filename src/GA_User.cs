/*
 * Collects the user attributes that were actually supplied into a Hashtable, keyed by server field
 * names looked up in GA_ServerFieldTypes.Fields, and queues it under the GA_User category. The
 * three public NewUser overloads all funnel into CreateNewUser and pass null for any field they do
 * not take, so only supplied values become keys. If nothing usable was supplied, nothing is queued
 * and a warning is logged instead.
 */
using UnityEngine;
using System.Collections;

public class GA_User
{
	public enum Gender
	{
		Unknown = 0, Male = 1, Female = 2
	}
	
	public void NewUser(Gender gender, int? birth_year, int? friend_count)
	{
		// The shortest overload passes null for every identifier and install field, so only
		// gender, birth year and friend count can reach the payload.
		CreateNewUser(gender, birth_year, friend_count, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
	}
	
	public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string android_adID)
	{
		// Leaves the six install-attribution fields and facebookID null, but still forwards
		// android_adID as the final argument.
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, null, null, null, null, null, null, null, android_adID);
	}
	
	public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd, string installKeyword, string facebookID, string android_adID)
	{
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, installPublisher, installSite, installCampaign, installAdgroup, installAd, installKeyword, facebookID, android_adID);
	}
	
	private void CreateNewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string installPublisher, string installSite, string installCampaign, string installAdgroup, string installAd, string installKeyword, string facebookID, string android_adID)
	{
		// Absent values are left out of the table rather than added with an empty value, so the
		// payload only contains fields the caller set.
		Hashtable dataDict = new Hashtable();

		if (gender == Gender.Male)
		{
			// Gender is stored as a char ('M' or 'F'), not a string; Gender.Unknown matches
			// neither branch and adds no gender key.
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M');
		}
		else if (gender == Gender.Female)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F');
		}
		
		// A year of 0 is treated the same as null and omitted; for example, 1990 is sent as the
		// string "1990".
		if (birth_year.HasValue && birth_year.Value != 0)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());
		}
		
		// Unlike birth year, a friend count of 0 is still sent, as "0".
		if (friend_count.HasValue)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());
		}

		// The string fields are only checked for null, so an empty string is still added as a
		// value.
		if (ios_id != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);
		}

		if (android_id != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);
		}

		if (platform != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);
		}

		if (device != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);
		}
		
		if (os != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);
		}

		if (osVersion != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);
		}

		if (sdk != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);
		}
		
		if (installPublisher != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);
		}
		
		if (installSite != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);
		}
		
		if (installCampaign != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);
		}
		
		if (installAdgroup != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);
		}
		
		if (installAd != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);
		}
		
		if (installKeyword != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);
		}
		
		if (facebookID != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.FacebookID], facebookID);
		}

		if (android_adID != null)
		{
			dataDict.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.AndroidAdID], android_adID);
		}
		
		// Example: NewUser(Gender.Unknown, null, null) adds no keys, so the method logs this
		// warning and returns without queuing anything.
		if (dataDict.Count == 0)
		{
			GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");
			return;
		}
		
		GA_Queue.AddItem(dataDict, GA_Submit.CategoryType.GA_User, false);
	}
}

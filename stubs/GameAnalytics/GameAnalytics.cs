// Stand-in for the GameAnalytics Unity SDK, the classes src lacks (src has GA_User, GA_Business, GA_Archive and
// GA_CustomAdTrigger): design events and queued items are kept in memory and printed, nothing is sent;
// field and category names map to their keys; the ad trigger shows no ad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

public static class GA
{
	static readonly GA_API api = new GA_API();
	static readonly GA_Settings settings = new GA_Settings();

	public static GA_API API { get { return api; } }

	public static GA_Settings SettingsGA { get { return settings; } }

	public static void LogWarning(object msg)
	{
		Console.WriteLine("[analytics] warning: " + msg);
	}

	// The area an event happened in: the custom area when set, otherwise the loaded scene.
	internal static string Area()
	{
		return settings.CustomArea.Equals(string.Empty) ? Application.loadedLevelName : settings.CustomArea;
	}
}

public class GA_API
{
	readonly GA_Design design = new GA_Design();

	public GA_Design Design { get { return design; } }
}

public class GA_Settings
{
	public string CustomArea = string.Empty;
	// 2 MB; GA_Archive measures what it stores as UTF-16, two bytes a character.
	public long ArchiveMaxFileSize = 2 * 1024 * 1024;
}

public class GA_Design
{
	static List<Hashtable> events = new List<Hashtable>();

	static GA_Design()
	{
		Engine.Resetting += Drop;
	}

	static void Drop()
	{
		events.Clear();
	}

	public void NewEvent(string eventName)
	{
		Add(eventName, null);
	}

	public void NewEvent(string eventName, float eventValue)
	{
		Add(eventName, eventValue);
	}

	static void Add(string eventName, float? eventValue)
	{
		Hashtable e = new Hashtable();
		e.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.EventID], eventName);
		e.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Level], GA.Area());
		if (eventValue.HasValue) e.Add("value", eventValue.Value);
		events.Add(e);
		Console.WriteLine("[analytics] design " + eventName + (eventValue.HasValue ? " = " + eventValue.Value.ToString(CultureInfo.InvariantCulture) : ""));
	}
}

public static class GA_Submit
{
	public enum CategoryType
	{
		GA_User,
		GA_Purchase
	}

	public static Dictionary<CategoryType, string> Categories = new Dictionary<CategoryType, string>
	{
		{ CategoryType.GA_User, "user" },
		{ CategoryType.GA_Purchase, "business" }
	};

	public struct Item
	{
		public CategoryType Type;
		public Hashtable Parameters;
		public float AddTime;
	}
}

public static class GA_Queue
{
	static List<GA_Submit.Item> items = new List<GA_Submit.Item>();

	static GA_Queue()
	{
		Engine.Resetting += Drop;
	}

	static void Drop()
	{
		items.Clear();
	}

	// Every item is queued on its own (the callers never stack).
	public static void AddItem(Hashtable parameters, GA_Submit.CategoryType type, bool stack)
	{
		if (parameters == null) parameters = new Hashtable();
		items.Add(new GA_Submit.Item { Type = type, Parameters = parameters, AddTime = Time.time });
		List<string> fields = new List<string>();
		foreach (DictionaryEntry d in parameters) fields.Add(d.Key + "=" + Convert.ToString(d.Value, CultureInfo.InvariantCulture));
		fields.Sort(StringComparer.Ordinal);
		Console.WriteLine("[analytics] queued " + GA_Submit.Categories[type] + ": " + string.Join(", ", fields));
	}
}

public static class GA_ServerFieldTypes
{
	public enum FieldType
	{
		Amount,
		Android_id,
		AndroidAdID,
		Birth_year,
		Currency,
		Device,
		EventID,
		FacebookID,
		Friend_Count,
		Gender,
		InstallAd,
		InstallAdgroup,
		InstallCampaign,
		InstallKeyword,
		InstallPublisher,
		InstallSite,
		Ios_id,
		Level,
		Os,
		OsVersion,
		Platform,
		Sdk
	}

	public static Dictionary<FieldType, string> Fields = new Dictionary<FieldType, string>
	{
		{ FieldType.Amount, "amount" },
		{ FieldType.Android_id, "android_id" },
		{ FieldType.AndroidAdID, "android_ad_id" },
		{ FieldType.Birth_year, "birth_year" },
		{ FieldType.Currency, "currency" },
		{ FieldType.Device, "device" },
		{ FieldType.EventID, "event_id" },
		{ FieldType.FacebookID, "facebook_id" },
		{ FieldType.Friend_Count, "friend_count" },
		{ FieldType.Gender, "gender" },
		{ FieldType.InstallAd, "install_ad" },
		{ FieldType.InstallAdgroup, "install_adgroup" },
		{ FieldType.InstallCampaign, "install_campaign" },
		{ FieldType.InstallKeyword, "install_keyword" },
		{ FieldType.InstallPublisher, "install_publisher" },
		{ FieldType.InstallSite, "install_site" },
		{ FieldType.Ios_id, "ios_id" },
		{ FieldType.Level, "area" },
		{ FieldType.Os, "os" },
		{ FieldType.OsVersion, "os_version" },
		{ FieldType.Platform, "platform" },
		{ FieldType.Sdk, "sdk_version" }
	};
}

public static class GA_AdSupport
{
	public enum GAAdNetwork
	{
	}

	public enum GAEventCat
	{
		Business
	}

	public enum GAEventType
	{
		Custom
	}

	// An ad call: no ad network here, so it only prints what was asked.
	public static void ShowAdStatic(GAEventType eventType, GAEventCat eventCat, string eventID)
	{
		Console.WriteLine("[analytics] ad trigger " + eventType + " " + eventCat + " " + eventID + ": no ad shown");
	}
}

// A JSON reader with MiniJSON's results: objects as Hashtable, arrays as ArrayList, numbers as double,
// strings, bools and null; text that is not JSON gives null.
public static class GA_MiniJSON
{
	public static object JsonDecode(string json)
	{
		if (json == null) return null;
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				return ToValue(doc.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object ToValue(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable table = new Hashtable();
				foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = ToValue(p.Value);
				return table;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in e.EnumerateArray()) list.Add(ToValue(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
		}
	}
}

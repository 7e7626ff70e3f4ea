using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Builds purchase events and queues them under GA_Purchase.
/// </summary>
public class GA_Business
{

	public GA_Business ()
	{
	}
		
	/// <summary>
	/// Tracks a Business event.
    /// - <paramref name="eventName"/>  the business transaction name.
    /// - <paramref name="amount"/>     the amount spent on the transaction.
    /// - <paramref name="currency"/>   the currency used in the transaction. Currency should be three-character ISO 4217 code. e.g. "USD". See http://en.wikipedia.org/wiki/ISO_4217.
	/// </summary>
	/// <param name='eventName'>
	/// Event name.
	/// </param>
	/// <param name='amount'>
	/// Amount.
	/// </param>
	public void NewEvent(string eventName, string currency, int amount)
	{
		// The arguments go in the order name, currency, amount.
		CreateNewEvent(eventName, currency, amount);
	}
	
	void CreateNewEvent(string eventName, string currency, int amount)
	{
		Hashtable eventData = new Hashtable ();
		eventData.Add (GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.EventID], eventName);
		eventData.Add (GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Currency], currency);
		eventData.Add (GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Amount], amount.ToString());
		// CustomArea is used when set. When it is empty, the loaded scene name is used instead.
		eventData.Add (GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Level], (GA.SettingsGA.CustomArea.Equals(string.Empty) ? Application.loadedLevelName : GA.SettingsGA.CustomArea));

		GA_Queue.AddItem(eventData, GA_Submit.CategoryType.GA_Purchase, false);
		// Every business event is also offered to the ad trigger under the Business category.
		GA_AdSupport.ShowAdStatic (GA_AdSupport.GAEventType.Custom, GA_AdSupport.GAEventCat.Business, eventName);
	}
}

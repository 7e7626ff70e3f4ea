/*
 * Shows the player's dive count and gold-coin balance, and turns store ids into the string ids the
 * store inventory uses. Start subscribes two handlers to the store's static balance events and
 * records each icon's scale, and OnDestroy removes the handlers. When a balance changes, the
 * matching handler rewrites its label and plays a short DOTween bounce on its icon. The static
 * helpers map the DiveID, RetardedDiveID and TeamID enums to item id strings, and read balances
 * through StoreInventory to answer unlock and dive-count queries.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using DG.Tweening;

public class STI : MonoBehaviour {

	public Text coinNumber;
	public Text diveNumber;
	public GameObject coins;
	public GameObject dive;

	/// <summary>
	/// Scales the icons return to after each bounce; they are captured once in Start, so a scale
	/// changed later in the editor or by code is not picked up.
	/// </summary>
	private Vector3 diveOriginalScale; 
	private Vector3 coinsOriginalScale; 
	// Use this for initialization
	void Start () {
		// These static events would keep referencing this component after it is destroyed, which
		// is why OnDestroy removes exactly the same two handlers.
		StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
		StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;


	
		diveOriginalScale = dive.transform.localScale;

		coinsOriginalScale = coins.transform.localScale;
	}

	void OnDestroy () {
		StoreEvents.OnGoodBalanceChanged -= onGoodBalanceChanged;
		StoreEvents.OnCurrencyBalanceChanged -= onCurrencyBalanceChanged;
	}

	/// <summary>
	/// DIVE3, DIVE5 and DIVE8 map to "dive_3", "dive_5" and "dive_8"; any other value falls through
	/// to "dive".
	/// </summary>
	public static string GetDiveID(DiveID t){
		switch (t) {
		case DiveID.DIVE3:
			return "dive_3";
		case DiveID.DIVE5:
			return "dive_5";
		case DiveID.DIVE8:
			return "dive_8";
		default:
			return "dive";
		}
	}

	/// <summary>
	/// Each case returns the literal shown, so DIVE2 gives "dive_20" and DIVE3 gives "dive_3"; any
	/// value without a case gives "dive_2".
	/// </summary>
	public static string GetRetardedDiveID(RetardedDiveID t){
		switch (t) {
		case RetardedDiveID.DIVE2:
			return "dive_20";
		case RetardedDiveID.DIVE3:
			return "dive_3";
		case RetardedDiveID.DIVE5:
			return "dive_5";
		
		default:
			return "dive_2";
		}
	}

	/// <summary>
	/// addOn is empty whether or not isItem is set, so GetTeamID(t, true) and GetTeamID(t, false)
	/// return the same id, for example "team_india" for TeamID.India.
	/// </summary>
	public static string GetTeamID (TeamID t, bool isItem = false){
		string addOn = string.Empty;

		if (isItem) {
			addOn = string.Empty;
		}
		


		switch (t) {
		case TeamID.Australia:
			return "team_australia" + addOn;
		case TeamID.India:
			return "team_india" + addOn;
		case TeamID.Pakistan:
			return "team_pakistan" + addOn;
		case TeamID.SriLanka:
			return "team_srilanka" + addOn;
		case TeamID.Bangladesh:
			return "team_bangladesh" + addOn;
		case TeamID.Afghanistan:
			return "team_afghanistan" + addOn;
		case TeamID.NewZealand:
			return "team_newzealand"+ addOn;
		case TeamID.SouthAfrica:
			return "team_southafrica"+ addOn;
		case TeamID.England:
			return "team_england"+ addOn;
		case TeamID.Ireland:
			return "team_ireland"+ addOn;
		case TeamID.Scotland:
			return "team_scotland"+ addOn;
		case TeamID.Zimbabwe:
			return "team_zimbabwe"+ addOn;
		case TeamID.WestIndies:
			return "team_westindies"+ addOn;
		case TeamID.HongKong:
			return "team_hongkong"+ addOn;
		case TeamID.Oman:
			return "team_oman"+ addOn;
		case TeamID.UAE:
			return "team_uae"+ addOn;

		case TeamID.KXIP:
			return "team_ipl_punjab"+ addOn;
		case TeamID.DD:
			return "team_ipl_delhi"+ addOn;
		case TeamID.RR:
			return "team_ipl_rajasthan"+ addOn;
		case TeamID.KKR:
			return "team_ipl_kolkata"+ addOn;
		case TeamID.MI:
			return "team_ipl_mumbai"+ addOn;
		case TeamID.RCB:
			return "team_ipl_bangalore"+ addOn;
		case TeamID.SRH:
			return "team_ipl_hyderabad"+ addOn;
		case TeamID.CSK:
			return "team_ipl_chennai"+ addOn;

		case TeamID.BMU:
			return "team_bermuda"+ addOn;
		case TeamID.CAN:
			return "team_canada"+ addOn;
		case TeamID.KEN:
			return "team_kenya"+ addOn;
		case TeamID.NAM:
			return "team_namibia"+ addOn;
		case TeamID.NLD:
			return "team_netherlands"+ addOn;
		case TeamID.USA:
			return "team_usa"+ addOn;

		case TeamID.Australia_Ashes:
			return "team_ashes_australia"+ addOn;
		case TeamID.England_Ashes:
			return "team_ashes_england"+ addOn;

		case TeamID.AS:
			return "team_bbl_adelaide"+ addOn;
		case TeamID.BH:
			return "team_bbl_brisbane"+ addOn;
		case TeamID.HH:
			return "team_bbl_hobart"+ addOn;
		case TeamID.MR:
			return "team_bbl_melbourneren"+ addOn;
		case TeamID.MS:
			return "team_bbl_melbournest"+ addOn;
		case TeamID.PS:
			return "team_bbl_perth"+ addOn;
		case TeamID.SS:
			return "team_bbl_sydney6"+ addOn;
		case TeamID.ST:
			return "team_bbl_sydneyth"+ addOn;

		case TeamID.AA:
			return "team_hrv_auckland"+ addOn;
		case TeamID.CW:
			return "team_hrv_canterbury"+ addOn;
		case TeamID.CDS:
			return "team_hrv_centraldistrict"+ addOn;
		case TeamID.NK:
			return "team_hrv_knights"+ addOn;
		case TeamID.OV:
			return "team_hrv_otago"+ addOn;
		case TeamID.WF:
			return "team_hrv_wellington"+ addOn;

		case TeamID.DF:
			return "team_nw_derbyshire"+ addOn;
		case TeamID.DJ:
			return "team_nw_durham"+ addOn;
		case TeamID.EE:
			return "team_nw_essex"+ addOn;
		case TeamID.G:
			return "team_nw_glamorgan"+ addOn;
		case TeamID.GG:
			return "team_nw_gloucestershire"+ addOn;
		case TeamID.H:
			return "team_nw_hampshire"+ addOn;
		case TeamID.KS:
			return "team_nw_kent"+ addOn;
		case TeamID.LF:
			return "team_nw_leicestershire"+ addOn;
		case TeamID.LL:
			return "team_nw_lancashire"+ addOn;
		case TeamID.MP:
			return "team_nw_middlesex"+ addOn;
		case TeamID.NO:
			return "team_nw_nottinghamshire"+ addOn;
		case TeamID.NS:
			return "team_nw_northamptonshire"+ addOn;
		case TeamID.SOM:
			return "team_nw_somerset"+ addOn;
		case TeamID.SUSS:
			return "team_nw_sussex"+ addOn;
		case TeamID.SUR:
			return "team_nw_surrey"+ addOn;
		case TeamID.WS:
			return "team_nw_worcestershire"+ addOn;
		case TeamID.YV:
			return "team_nw_yorkshire"+ addOn;
		case TeamID.BB:
			return "team_nw_birmingham"+ addOn;

		case TeamID.RemoveAds:
			return "remove_ads"+ addOn;

		case TeamID.DEF:
			return "team_default" + addOn;

		// Values without a case, including any enum member added later, map to "team_null" rather
		// than throwing.
		default:
			return "team_null";
		}
	
	}

	/// <summary>
	/// A team counts as unlocked when its store item balance is at least one; the id always comes
	/// from GetTeamID with isItem false.
	/// </summary>
	public static bool IsTeamUnlocked (TeamID t){

		int balance = StoreInventory.GetItemBalance (GetTeamID (t,false));
		if ( balance > 0 ) {
			return true;
		}
		return false;

	}

	/// <summary>
	/// Reads the balance of the item "dive_id", which is not among the ids GetDiveID returns.
	/// </summary>
	public static int GetNumberOfDives(){
		return StoreInventory.GetItemBalance ("dive_id");
	}

	/// <summary>
	/// Reacts only to Store.DIVE and ignores every other good; the label shows the new balance, not
	/// the amount added.
	/// </summary>
	public void onGoodBalanceChanged(VirtualGood good, int balance, int amountAdded) {
		if (good == Store.DIVE){
			diveNumber.text = string.Empty + balance;

			var seq = DOTween.Sequence ();
			float stepDuration = 0.2f;
			float bounceScale = 0.7f;

			// The bounce first goes to an absolute uniform scale of 0.7 and then back to the
			// recorded scale, taking 0.2 s plus 0.2 s; an icon whose own scale is 0.7 therefore
			// shows no visible bounce.
			seq.Append (dive.transform.DOScale (new Vector3 (bounceScale, bounceScale, bounceScale), stepDuration).SetEase (Ease.OutBack));
			seq.Append (dive.transform.DOScale (diveOriginalScale, stepDuration).SetEase (Ease.InSine));
		}
	}



	/// <summary>
	/// Mirrors the dive handler for the gold coin currency, with the same 0.7 scale bounce and 0.4
	/// s total duration.
	/// </summary>
	public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded){
		if (virtualCurrency == Store.GOLD_COIN) {
			coinNumber.text = string.Empty + balance;

			var seq = DOTween.Sequence ();
			float stepDuration = 0.2f;
			float bounceScale = 0.7f;

			seq.Append (coins.transform.DOScale (new Vector3 (bounceScale, bounceScale, bounceScale), stepDuration).SetEase (Ease.OutBack));
			seq.Append (coins.transform.DOScale (coinsOriginalScale, stepDuration).SetEase (Ease.InSine));

		}
	}
}

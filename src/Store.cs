/*
 * Defines the catalogue handed to the Soomla store: one currency, a set of goods and one category.
 * Every good is a static field built once during static initialization, and each Get method wraps
 * those same instances in a new array on every call. Dive goods are single-use. The plain dive is
 * consumed one unit at a time, and each pack adds a fixed number of units to the same "dive_id"
 * balance. Team goods and the ad-removal good are lifetime goods whose item id and market product
 * id both come from one STI.GetTeamID(..., false) call, and the Teams category lists those same
 * ids.
 */
using System.Collections.Generic;
using Soomla;
using Soomla.Store;
using UnityEngine;


/// <summary>
/// Implements Soomla's IStoreAssets. The class holds no instance state, so any instance returns the
/// same static objects.
/// </summary>
public class Store : IStoreAssets {
	public int GetVersion() {
		// Soomla ties its saved asset metadata to this number, so changing items, ids or prices
		// below without raising it can leave the earlier definitions in use.
		return 20;
	}

	public VirtualCurrency[] GetCurrencies() {
		// This is the only currency. No good here is priced in it, because every good is bought
		// through PurchaseWithMarket.
		return new VirtualCurrency[]{GOLD_COIN};
	}

	public VirtualGood[] GetGoods() {
		// A new array is built on each call from the static fields. The dive packs point at DIVE
		// through its item id, so DIVE has to stay in this list alongside them. A team field that
		// is built but left out of this list is not registered as a good.
		return new VirtualGood[] {DIVE,DIVE_1,DIVE_5,DIVE_3,DIVE_8,REMOVEADS,TEAM_AUSTRALIA,TEAM_INDIA,TEAM_SRILANKA,TEAM_BANGLADESH,TEAM_AFGHANISTAN,TEAM_NEWZEALAND,TEAM_SOUTHAFRICA,TEAM_PAKISTAN,TEAM_ENGLAND,TEAM_IRELAND,TEAM_SCOTLAND,TEAM_ZIMBABWE,TEAM_WESTINDIES,TEAM_HONGKONG,TEAM_OMAN,TEAM_UAE,TEAM_KXIP,TEAM_DD,TEAM_RR,TEAM_KKR,TEAM_MI,TEAM_RCB,TEAM_SRH,TEAM_CSK,TEAM_BMU,TEAM_CAN,TEAM_KEN,TEAM_NAM,TEAM_NLD,TEAM_USA,TEAM_AUSTRALIA_ASHES,TEAM_ENGLAND_ASHES,TEAM_AS,TEAM_BH,TEAM_HH,TEAM_MR,TEAM_MS,TEAM_PS,TEAM_SS,TEAM_ST,TEAM_AA,TEAM_CW,TEAM_CDS,TEAM_NK,TEAM_OV,TEAM_WF,TEAM_DF,TEAM_DJ,TEAM_EE,TEAM_G,TEAM_GG,TEAM_H,TEAM_KS,TEAM_LF,TEAM_LL,TEAM_MP,TEAM_NO,TEAM_NS,TEAM_SOM,TEAM_SUSS,TEAM_SUR,TEAM_WS,TEAM_YV,TEAM_BB,TEAM_DEFAULT};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		// Returns an empty array rather than null, so nothing here sells GOLD_COIN for real money.
		return new VirtualCurrencyPack[]{};
	}

	public VirtualCategory[] GetCategories() {
		// Only TEAMS is returned, so the dive goods belong to no category.
		return new VirtualCategory[]{TEAMS};
	}

	/** Static Final Members **/
	public const string DIVE_ID = "dive_id";
	/// <summary>
	/// DIVE_ID is the item id of the consumable dive good and also the good each pack adds to.
	/// DIVE_PRODUCT_ID is a separate market product id, used only for buying a single dive.
	/// </summary>
	public const string DIVE_PRODUCT_ID = "dive";

	/// <summary>
	/// A single-use good: each purchase adds one to the "dive_id" balance and each use takes one
	/// away. It is bought from the market at 0.99.
	/// </summary>
	public static VirtualGood DIVE = new SingleUseVG(
		"Dive"
		, "Let it slide baby!"
		, DIVE_ID
		, new PurchaseWithMarket(DIVE_PRODUCT_ID, 0.99)
	);
	/// <summary>
	/// In a pack, the first argument names the good it adds to and the second is how many units one
	/// purchase grants. The fifth argument is the pack's own item id, which is reused as its market
	/// product id. Buying this pack on a balance of 3 dives leaves 3 + 2 = 5.
	/// </summary>
	public static VirtualGood DIVE_1 = new SingleUsePackVG (
		"dive_id"
		,2
		, "Dive Pack 1"
		, "A pack of 1 Dives"
		, STI.GetRetardedDiveID(RetardedDiveID.DIVE2)
		, new PurchaseWithMarket(STI.GetRetardedDiveID(RetardedDiveID.DIVE2), 0.25)
	);
	public static VirtualGood DIVE_2 = new SingleUsePackVG (
		"dive_id"
		,2
		, "Dive Pack 2"
		, "A pack of 2 Dives"
		, STI.GetRetardedDiveID(RetardedDiveID.DIVE2)
		, new PurchaseWithMarket(STI.GetRetardedDiveID(RetardedDiveID.DIVE2), 1.99)
	);
	/// <summary>
	/// This and the following packs take their ids from STI.GetDiveID with DiveID values. Item id
	/// and product id come from the same call, so the two strings stay equal.
	/// </summary>
	public static VirtualGood DIVE_3 = new SingleUsePackVG (
		"dive_id"
		,3
		, "Dive Pack 3"
		, "A pack of 3 Dives"
		, STI.GetDiveID(DiveID.DIVE3)
		, new PurchaseWithMarket(STI.GetDiveID(DiveID.DIVE3), 2.99)
	);
	/// <summary>
	/// Amount 5, so a purchase on a balance of 0 leaves 5 units of "dive_id". This pack and DIVE_8
	/// share DIVE_3's price of 2.99.
	/// </summary>
	public static VirtualGood DIVE_5 = new SingleUsePackVG (
		"dive_id"
		,5
		, "Dive Pack 5"
		, "A pack of 5 Dives"
		, STI.GetDiveID(DiveID.DIVE5)
		, new PurchaseWithMarket(STI.GetDiveID(DiveID.DIVE5), 2.99)
	);
	/// <summary>
	/// How many dives are granted is decided by the amount argument, 8 here, not by the name or
	/// description text.
	/// </summary>
	public static VirtualGood DIVE_8 = new SingleUsePackVG (
		"dive_id"
		,8
		, "Dive Pack 8"
		, "A pack of 8 Dives"
		, STI.GetDiveID(DiveID.DIVE8)
		, new PurchaseWithMarket(STI.GetDiveID(DiveID.DIVE8), 2.99)
	);
	public const string GOLD_COIN_ID = "gold_coin";

	/// <summary>
	/// Created with an empty description. Its item id is GOLD_COIN_ID, and that is the id any
	/// balance of this currency is kept under.
	/// </summary>
	public static VirtualCurrency GOLD_COIN = new VirtualCurrency(
		"Coins"
		, ""
		, GOLD_COIN_ID
	);

	/** Static members **/

	public static VirtualCategory TEAMS = new VirtualCategory(
		"Teams", new List<string>(new string[]{STI.GetTeamID(TeamID.RemoveAds, false),STI.GetTeamID(TeamID.Australia, false),STI.GetTeamID(TeamID.India, false),STI.GetTeamID(TeamID.Pakistan, false),STI.GetTeamID(TeamID.SriLanka, false),STI.GetTeamID(TeamID.Bangladesh, false),STI.GetTeamID(TeamID.Afghanistan, false),STI.GetTeamID(TeamID.NewZealand, false),STI.GetTeamID(TeamID.SouthAfrica, false),STI.GetTeamID(TeamID.England, false),STI.GetTeamID(TeamID.Ireland, false),STI.GetTeamID(TeamID.Scotland, false),STI.GetTeamID(TeamID.Zimbabwe, false),STI.GetTeamID(TeamID.WestIndies, false),STI.GetTeamID(TeamID.HongKong, false),STI.GetTeamID(TeamID.Oman, false),STI.GetTeamID(TeamID.UAE, false),STI.GetTeamID(TeamID.KXIP, false),STI.GetTeamID(TeamID.DD, false),STI.GetTeamID(TeamID.RR, false),STI.GetTeamID(TeamID.KKR, false),STI.GetTeamID(TeamID.MI, false),STI.GetTeamID(TeamID.RCB, false),STI.GetTeamID(TeamID.SRH, false),STI.GetTeamID(TeamID.CSK, false),STI.GetTeamID(TeamID.BMU, false),STI.GetTeamID(TeamID.CAN, false),STI.GetTeamID(TeamID.KEN, false),STI.GetTeamID(TeamID.NAM, false),STI.GetTeamID(TeamID.NLD, false),STI.GetTeamID(TeamID.USA, false),STI.GetTeamID(TeamID.Australia_Ashes, false),STI.GetTeamID(TeamID.England_Ashes, false),STI.GetTeamID(TeamID.AS, false),STI.GetTeamID(TeamID.BH, false),STI.GetTeamID(TeamID.HH, false),STI.GetTeamID(TeamID.MR, false),STI.GetTeamID(TeamID.MS, false),STI.GetTeamID(TeamID.PS, false),STI.GetTeamID(TeamID.SS, false),STI.GetTeamID(TeamID.ST, false),STI.GetTeamID(TeamID.AA, false),STI.GetTeamID(TeamID.CW, false),STI.GetTeamID(TeamID.CDS, false),STI.GetTeamID(TeamID.NK, false),STI.GetTeamID(TeamID.OV, false),STI.GetTeamID(TeamID.WF, false),STI.GetTeamID(TeamID.DF, false),STI.GetTeamID(TeamID.DJ, false),STI.GetTeamID(TeamID.EE, false),STI.GetTeamID(TeamID.G, false),STI.GetTeamID(TeamID.GG, false),STI.GetTeamID(TeamID.H, false),STI.GetTeamID(TeamID.KS, false),STI.GetTeamID(TeamID.LF, false),STI.GetTeamID(TeamID.LL, false),STI.GetTeamID(TeamID.MP, false),STI.GetTeamID(TeamID.NO, false),STI.GetTeamID(TeamID.NS, false),STI.GetTeamID(TeamID.SOM, false),STI.GetTeamID(TeamID.SUSS, false),STI.GetTeamID(TeamID.SUR, false),STI.GetTeamID(TeamID.WS, false),STI.GetTeamID(TeamID.YV, false),STI.GetTeamID(TeamID.BB, false),STI.GetTeamID(TeamID.DEF, false)})
	);

	/// <summary>
	/// TEAMS is built from the same STI.GetTeamID(..., false) strings that the goods below use as
	/// item ids, including the RemoveAds and DEF entries. An id changed in one place has to change
	/// in the other. C# runs these static initializers in textual order, but TEAMS needs only the
	/// id strings, not the goods, so its position before them does not matter. This default good is
	/// priced at 0.1, while every other lifetime good uses 0.99.
	/// </summary>
	public static VirtualGood TEAM_DEFAULT = new LifetimeVG (
		"Default"
		, "You!"
		, STI.GetTeamID(TeamID.DEF, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.DEF, false), 0.1)
	);

	/// <summary>
	/// A lifetime good is kept once bought: its balance goes from 0 to 1 on purchase and stays
	/// there. Item id and market product id are the same string, so the market product must carry
	/// exactly that id.
	/// </summary>
	public static VirtualGood TEAM_HONGKONG = new LifetimeVG (
		"HongKong"
		, "HongKong!"
		, STI.GetTeamID(TeamID.HongKong, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.HongKong, false), 0.99)
	);

	public static VirtualGood TEAM_OMAN = new LifetimeVG (
		"Oman"
		, "Oman!"
		, STI.GetTeamID(TeamID.Oman, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Oman, false), 0.99)
	);

	/// <summary>
	/// The goods from here to TEAM_YV follow one pattern. Each has a display name, a description
	/// that is the name with "!" appended, and one TeamID value passed to STI.GetTeamID with false
	/// for both ids.
	/// </summary>
	public static VirtualGood TEAM_DF = new LifetimeVG (
		"Derbyshire"
		, "Derbyshire!"
		, STI.GetTeamID(TeamID.DF, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.DF, false), 0.99)
	);

	public static VirtualGood TEAM_DJ = new LifetimeVG (
		"Durham"
		, "Durham!"
		, STI.GetTeamID(TeamID.DJ, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.DJ, false), 0.99)
	);

	public static VirtualGood TEAM_EE = new LifetimeVG (
		"Essex"
		, "Essex!"
		, STI.GetTeamID(TeamID.EE, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.EE, false), 0.99)
	);

	public static VirtualGood TEAM_G = new LifetimeVG (
		"Glamorgan"
		, "Glamorgan!"
		, STI.GetTeamID(TeamID.G, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.G, false), 0.99)
	);

	public static VirtualGood TEAM_GG = new LifetimeVG (
		"Gloucestershire"
		, "Gloucestershire!"
		, STI.GetTeamID(TeamID.GG, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.GG, false), 0.99)
	);

	public static VirtualGood TEAM_H = new LifetimeVG (
		"Hampshire"
		, "Hampshire!"
		, STI.GetTeamID(TeamID.H, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.H, false), 0.99)
	);

	public static VirtualGood TEAM_KS = new LifetimeVG (
		"Kent"
		, "Kent!"
		, STI.GetTeamID(TeamID.KS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.KS, false), 0.99)
	);

	public static VirtualGood TEAM_LF = new LifetimeVG (
		"Leicestershire"
		, "Leicestershire!"
		, STI.GetTeamID(TeamID.LF, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.LF, false), 0.99)
	);

	public static VirtualGood TEAM_LL = new LifetimeVG (
		"Lancashire"
		, "Lancashire!"
		, STI.GetTeamID(TeamID.LL, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.LL, false), 0.99)
	);

	public static VirtualGood TEAM_MP = new LifetimeVG (
		"Middlesex"
		, "Middlesex!"
		, STI.GetTeamID(TeamID.MP, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.MP, false), 0.99)
	);

	public static VirtualGood TEAM_NO = new LifetimeVG (
		"Nottinghamshire"
		, "Nottinghamshire!"
		, STI.GetTeamID(TeamID.NO, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.NO, false), 0.99)
	);

	public static VirtualGood TEAM_NS = new LifetimeVG (
		"Northamptonshire"
		, "Northamptonshire!"
		, STI.GetTeamID(TeamID.NS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.NS, false), 0.99)
	);

	public static VirtualGood TEAM_SOM = new LifetimeVG (
		"Somerset"
		, "Somerset!"
		, STI.GetTeamID(TeamID.SOM, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.SOM, false), 0.99)
	);

	public static VirtualGood TEAM_SUSS = new LifetimeVG (
		"Sussex"
		, "Sussex!"
		, STI.GetTeamID(TeamID.SUSS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.SUSS, false), 0.99)
	);

	public static VirtualGood TEAM_SUR = new LifetimeVG (
		"Surrey"
		, "Surrey!"
		, STI.GetTeamID(TeamID.SUR, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.SUR, false), 0.99)
	);

	public static VirtualGood TEAM_WS = new LifetimeVG (
		"Worcestershire"
		, "Worcestershire!"
		, STI.GetTeamID(TeamID.WS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.WS, false), 0.99)
	);

	public static VirtualGood TEAM_YV = new LifetimeVG (
		"Yorkshire"
		, "Yorkshire!"
		, STI.GetTeamID(TeamID.YV, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.YV, false), 0.99)
	);

	/// <summary>
	/// The Ashes goods are separate lifetime goods from TEAM_AUSTRALIA and TEAM_ENGLAND, each with
	/// its own TeamID. Owning one grants nothing of the other.
	/// </summary>
	public static VirtualGood TEAM_AUSTRALIA_ASHES = new LifetimeVG (
		"AustraliaAshes"
		, "AustraliaAshes!"
		, STI.GetTeamID(TeamID.Australia_Ashes, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Australia_Ashes, false), 0.99)
	);

	/// <summary>
	/// Ad removal is modelled as a lifetime good whose id comes from the team id helper with
	/// TeamID.RemoveAds. That is why it appears in the TEAMS list, and owning it means a balance of
	/// 1 on that id.
	/// </summary>
	public static VirtualGood REMOVEADS = new LifetimeVG (
		"RemoveAds"
		, "RemoveAds!"
		, STI.GetTeamID(TeamID.RemoveAds, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.RemoveAds, false), 0.99)
	);

	public static VirtualGood TEAM_BB = new LifetimeVG (
		"Birmingham"
		, "Birmingham!"
		, STI.GetTeamID(TeamID.BB, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.BB, false), 0.99)
	);

	public static VirtualGood TEAM_ENGLAND_ASHES = new LifetimeVG (
		"EnglandAshes"
		, "EnglandAshes!"
		, STI.GetTeamID(TeamID.England_Ashes, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.England_Ashes, false), 0.99)
	);

	/// <summary>
	/// The goods from here to TEAM_ST take their ids from TeamID values named by two letters. The
	/// display strings are their only readable labels.
	/// </summary>
	public static VirtualGood TEAM_AS = new LifetimeVG (
		"Adelaide"
		, "Adelaide!"
		, STI.GetTeamID(TeamID.AS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.AS, false), 0.99)
	);

	public static VirtualGood TEAM_BH = new LifetimeVG (
		"Brisbane"
		, "Brisbane!"
		, STI.GetTeamID(TeamID.BH, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.BH, false), 0.99)
	);

	public static VirtualGood TEAM_HH = new LifetimeVG (
		"Hobart"
		, "Hobart!"
		, STI.GetTeamID(TeamID.HH, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.HH, false), 0.99)
	);

	public static VirtualGood TEAM_MR = new LifetimeVG (
		"MelbourneRen"
		, "MelbourneRen!"
		, STI.GetTeamID(TeamID.MR, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.MR, false), 0.99)
	);

	public static VirtualGood TEAM_MS = new LifetimeVG (
		"MelbourneSt"
		, "MelbourneSt!"
		, STI.GetTeamID(TeamID.MS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.MS, false), 0.99)
	);

	public static VirtualGood TEAM_PS = new LifetimeVG (
		"Perth"
		, "Perth!"
		, STI.GetTeamID(TeamID.PS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.PS, false), 0.99)
	);

	public static VirtualGood TEAM_SS = new LifetimeVG (
		"Sydney6"
		, "Sydney6!"
		, STI.GetTeamID(TeamID.SS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.SS, false), 0.99)
	);

	public static VirtualGood TEAM_ST = new LifetimeVG (
		"SydneyTh"
		, "SydneyTh!"
		, STI.GetTeamID(TeamID.ST, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.ST, false), 0.99)
	);

	/// <summary>
	/// Declaration order here has no effect. TEAM_CW is declared after TEAM_WF, yet GetGoods and
	/// TEAMS list it before TEAM_CDS; only the two lists decide the order the store sees.
	/// </summary>
	public static VirtualGood TEAM_AA = new LifetimeVG (
		"Auckland"
		, "Auckland!"
		, STI.GetTeamID(TeamID.AA, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.AA, false), 0.99)
	);

	public static VirtualGood TEAM_CDS = new LifetimeVG (
		"CentralDistrict"
		, "CentralDistrict!"
		, STI.GetTeamID(TeamID.CDS, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.CDS, false), 0.99)
	);

	public static VirtualGood TEAM_NK = new LifetimeVG (
		"Knights"
		, "Knights!"
		, STI.GetTeamID(TeamID.NK, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.NK, false), 0.99)
	);

	public static VirtualGood TEAM_OV = new LifetimeVG (
		"Otago"
		, "Otago!"
		, STI.GetTeamID(TeamID.OV, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.OV, false), 0.99)
	);

	public static VirtualGood TEAM_WF = new LifetimeVG (
		"Wellington"
		, "Wellington!"
		, STI.GetTeamID(TeamID.WF, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.WF, false), 0.99)
	);

	public static VirtualGood TEAM_CW = new LifetimeVG (
		"Canterbury"
		, "Canterbury!"
		, STI.GetTeamID(TeamID.CW, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.CW, false), 0.99)
	);

	/// <summary>
	/// TEAM_AUSTRALIA sits among the later fields but comes first among the teams in GetGoods.
	/// </summary>
	public static VirtualGood TEAM_AUSTRALIA = new LifetimeVG (
		"Australia"
		, "Australia!"
		, STI.GetTeamID(TeamID.Australia, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Australia, false), 0.99)
	);

	public static VirtualGood TEAM_BMU = new LifetimeVG (
		"Bermuda"
		, "Bermuda!"
		, STI.GetTeamID(TeamID.BMU, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.BMU, false), 0.99)
	);

	public static VirtualGood TEAM_KEN = new LifetimeVG (
		"Kenya"
		, "Kenya!"
		, STI.GetTeamID(TeamID.KEN, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.KEN, false), 0.99)
	);

	public static VirtualGood TEAM_NAM = new LifetimeVG (
		"Namibia"
		, "Namibia!"
		, STI.GetTeamID(TeamID.NAM, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.NAM, false), 0.99)
	);

	public static VirtualGood TEAM_NLD = new LifetimeVG (
		"Netherlands"
		, "Netherlands!"
		, STI.GetTeamID(TeamID.NLD, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.NLD, false), 0.99)
	);

	public static VirtualGood TEAM_CAN = new LifetimeVG (
		"Canada"
		, "Canada!"
		, STI.GetTeamID(TeamID.CAN, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.CAN, false), 0.99)
	);

	public static VirtualGood TEAM_USA = new LifetimeVG (
		"USA"
		, "USA!"
		, STI.GetTeamID(TeamID.USA, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.USA, false), 0.99)
	);

	public static VirtualGood TEAM_INDIA = new LifetimeVG (
		"India"
		, "India!"
		, STI.GetTeamID(TeamID.India, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.India, false), 0.99)
	);

	public static VirtualGood TEAM_PAKISTAN = new LifetimeVG (
		"Pakistan"
		, "Pakistan!"
		, STI.GetTeamID(TeamID.Pakistan, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Pakistan, false), 0.99)
	);

	/// <summary>
	/// Display names may contain spaces and punctuation, as in "Sri Lanka" and "U.A.E.". Only the
	/// id strings have to match the market products.
	/// </summary>
	public static VirtualGood TEAM_SRILANKA = new LifetimeVG (
		"Sri Lanka"
		, "Sri Lanka!"
		, STI.GetTeamID(TeamID.SriLanka, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.SriLanka, false), 0.99)
	);

	public static VirtualGood TEAM_BANGLADESH = new LifetimeVG (
		"Bangladesh"
		, "Bangladesh!"
		, STI.GetTeamID(TeamID.Bangladesh, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Bangladesh, false), 0.99)
	);

	public static VirtualGood TEAM_AFGHANISTAN = new LifetimeVG (
		"Afghanistan"
		, "Afghanistan!"
		, STI.GetTeamID(TeamID.Afghanistan, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Afghanistan, false), 0.99)
	);

	public static VirtualGood TEAM_NEWZEALAND = new LifetimeVG (
		"New Zealand"
		, "New Zealand!"
		, STI.GetTeamID(TeamID.NewZealand, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.NewZealand, false), 0.99)
	);

	public static VirtualGood TEAM_SOUTHAFRICA = new LifetimeVG (
		"South Africa"
		, "South Africa!"
		, STI.GetTeamID(TeamID.SouthAfrica, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.SouthAfrica, false), 0.99)
	);

	public static VirtualGood TEAM_ENGLAND = new LifetimeVG (
		"England"
		, "England!"
		, STI.GetTeamID(TeamID.England, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.England, false), 0.99)
	);

	public static VirtualGood TEAM_IRELAND = new LifetimeVG (
		"Ireland"
		, "Ireland!"
		, STI.GetTeamID(TeamID.Ireland, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Ireland, false), 0.99)
	);

	public static VirtualGood TEAM_SCOTLAND = new LifetimeVG (
		"Scotland"
		, "Scotland!"
		, STI.GetTeamID(TeamID.Scotland, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Scotland, false), 0.99)
	);

	public static VirtualGood TEAM_ZIMBABWE = new LifetimeVG (
		"Zimbabwe"
		, "Zimbabwe!"
		, STI.GetTeamID(TeamID.Zimbabwe, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.Zimbabwe, false), 0.99)
	);

	public static VirtualGood TEAM_WESTINDIES = new LifetimeVG (
		"West Indies"
		, "West Indies!"
		, STI.GetTeamID(TeamID.WestIndies, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.WestIndies, false), 0.99)
	);

	public static VirtualGood TEAM_UAE = new LifetimeVG (
		"U.A.E."
		, "U.A.E.!"
		, STI.GetTeamID(TeamID.UAE, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.UAE, false), 0.99)
	);

	/// <summary>
	/// This is the only team whose description is not its display name with "!" appended.
	/// </summary>
	public static VirtualGood TEAM_KXIP = new LifetimeVG (
		"Punjab"
		, "Kings XI Punjab!"
		, STI.GetTeamID(TeamID.KXIP, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.KXIP, false), 0.99)
	);

	public static VirtualGood TEAM_DD = new LifetimeVG (
		"Delhi"
		, "Delhi!"
		, STI.GetTeamID(TeamID.DD, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.DD, false), 0.99)
	);

	public static VirtualGood TEAM_RR = new LifetimeVG (
		"Rajasthan"
		, "Rajasthan!"
		, STI.GetTeamID(TeamID.RR, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.RR, false), 0.99)
	);

	public static VirtualGood TEAM_KKR = new LifetimeVG (
		"Koltaka"
		, "Koltaka!"
		, STI.GetTeamID(TeamID.KKR, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.KKR, false), 0.99)
	);

	public static VirtualGood TEAM_MI = new LifetimeVG (
		"Mumbai"
		, "Mumbai!"
		, STI.GetTeamID(TeamID.MI, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.MI, false), 0.99)
	);

	public static VirtualGood TEAM_RCB = new LifetimeVG (
		"Bangalore"
		, "Bangalore!"
		, STI.GetTeamID(TeamID.RCB, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.RCB, false), 0.99)
	);

	public static VirtualGood TEAM_SRH = new LifetimeVG (
		"Hyderabad"
		, "Hyderabad!"
		, STI.GetTeamID(TeamID.SRH, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.SRH, false), 0.99)
	);

	/// <summary>
	/// This is the last team good. A team added after it needs the same three entries as the
	/// others: its field, a GetGoods entry and a TEAMS entry, all using one TeamID.
	/// </summary>
	public static VirtualGood TEAM_CSK = new LifetimeVG (
		"Chennai"
		, "Chennai!"
		, STI.GetTeamID(TeamID.CSK, false)
		, new PurchaseWithMarket(STI.GetTeamID(TeamID.CSK, false), 0.99)
	);
}

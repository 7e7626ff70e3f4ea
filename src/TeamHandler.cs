/*
 * Keeps track of which team bats and which fields, loads each side's sprite sheet from Resources
 * for the four animated players, and saves the batting choice in PlayerPrefs. Awake restores the
 * stored batting team and finds the bowler, keeper and two batsmen by tag. SelectBatsmenTeam then
 * loads the new batting sheet, saves the choice, picks a random rival through RandomFieldingTeam
 * and LoadFieldingSide, and sends the "X VS Y" header to levelGUI. Switch tables map each TeamID
 * to a short label, a store key, a sheet name, a display name and a saved number.
 * GetBatsmenTeamNumber and GetBatsmenTeamId must stay exact inverses so the saved value
 * round-trips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Reached through the static instance; the two sprite arrays it holds are handed out by
/// getBatsmenList and getFielderList.
/// </summary>
public class TeamHandler : MonoBehaviour
{
	public string teamNameFielders;
	public string teamNameBatsmen;

	/// <summary>
	/// Set in Awake without checking for an existing one, so the most recently awakened TeamHandler
	/// is the one other scripts reach.
	/// </summary>
	public static TeamHandler instance {get; private set;}

	/// <summary>
	/// Sprites of the current fielding side's sheet, replaced as a whole by LoadFieldingSide;
	/// Resources.LoadAll gives an empty array if the path holds no sprites.
	/// </summary>
	public Sprite[] listFielders;
	/// <summary>
	/// Sprites of the current batting side's sheet, replaced by LoadBatsmen and SelectBatsmenTeam.
	/// </summary>
	public Sprite[] listBatsmen;
	public Transform Scroll;
	string Name;

	/// <summary>
	/// Holds the enum's zero value until RandomFieldingTeam first picks a side, so
	/// GetCurrentTeamNames shows that value's label before then.
	/// </summary>
	TeamID currentFieldingTeam;
	/// <summary>
	/// Restored from PlayerPrefs in Awake and changed only by SelectBatsmenTeam, which also saves
	/// it.
	/// </summary>
	TeamID currentBattingTeam;
	
	/// <summary>
	/// The four players whose LoadList is called after a sheet changes: bowler and keeper for the
	/// fielding sheet, the two batsmen for the batting sheet.
	/// </summary>
	IAnimatable bowler;
	IAnimatable wicketkeeper;
	IAnimatable batsman1;
	IAnimatable batsman2;

    /// <summary>
    /// Receives the "BAT VS FIELD" header string each time a side changes.
    /// </summary>
    public LevelGUIControl levelGUI;

	/// <summary>
	/// Awake runs before any Start, so the stored team and the player references are ready before
	/// other scripts' Start methods call in. Each tag string, used as it stands, must be on an
	/// active object: FindGameObjectWithTag returns null otherwise, and GetComponent on null
	/// throws.
	/// </summary>
	void Awake() 
	{
		instance = this;
		// Only the TeamID is restored here; its sprites are not loaded until LoadBatsmen or
		// SelectBatsmenTeam runs.
		currentBattingTeam = GetStoredBatsmen();

		bowler = GameObject.FindGameObjectWithTag("Bowlerr").GetComponent<IAnimatable>();
		wicketkeeper = GameObject.FindGameObjectWithTag("Keeper").GetComponent<IAnimatable>();
		batsman1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IAnimatable>();
		batsman2 = GameObject.FindGameObjectWithTag("Batsman2").GetComponent<IAnimatable>();
	}

	void Start() 
	{
		// Frees assets that nothing in the newly started scene references.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Picks a fielding side by rejection sampling: it draws a random enum value, rejects it if it
	/// fails the test below, and draws again until one passes. With India batting, a draw of India
	/// is rejected and drawn again, while Pakistan passes and is loaded. It reads
	/// currentBattingTeam, so that field must already hold the new batting side.
	/// </summary>
	public void RandomFieldingTeam() 
	{
		// Holds every TeamID member, including DEF and RemoveAds, which the check below rejects.
		System.Array values = System.Enum.GetValues(typeof(TeamID));
		bool isValid = false;
		TeamID selectedTeam = currentFieldingTeam;
		while(!isValid) 
		{
			isValid = true;
			// Random.Range with int arguments excludes the upper bound, so every index from 0 to
			// Length-1 can be drawn.
			int flagIndex = UnityEngine.Random.Range(0, values.Length);
			selectedTeam = (TeamID)values.GetValue(flagIndex);
			// Sides are compared by short label, not by enum value, so Australia_Ashes and
			// Australia (both "AUS") never meet, nor do the two England entries. DEF and RemoveAds
			// are never picked.
			if((GetTeamShortName(selectedTeam) == GetTeamShortName(currentBattingTeam)) || selectedTeam == TeamID.DEF || selectedTeam == TeamID.RemoveAds) 
			{
				isValid = false;
			}
		}
			
		// Loading also records the pick in currentFieldingTeam and refreshes the header.
		LoadFieldingSide(selectedTeam);
	}

	/// <summary>
	/// Reloads the sheet of the current batting team without changing or saving it, for example
	/// after Awake has restored that team from PlayerPrefs.
	/// </summary>
	public void LoadBatsmen()
	{
		listBatsmen = Resources.LoadAll <Sprite>("Teams/" + GetTeamSpriteSheet(currentBattingTeam));
		// listBatsmen is assigned first, so both batsmen reload while the new array is already in
		// place.
		batsman1.LoadList();
		batsman2.LoadList();
	}

	/// <summary>
	/// The sprites are loaded and both fielders told to reload before currentFieldingTeam changes.
	/// The header is refreshed last, so GetCurrentTeamNames already sees the new side.
	/// </summary>
	void LoadFieldingSide(TeamID t) 
	{
		listFielders = Resources.LoadAll <Sprite>("Teams/" + GetTeamSpriteSheet(t));
		bowler.LoadList();
		wicketkeeper.LoadList();

		currentFieldingTeam = t;
        levelGUI.SetFieldName(GetCurrentTeamNames());
	}

	/// <summary>
	/// Schedules Resources.UnloadUnusedAssets for two seconds later, so sheets that have just been
	/// replaced are unloaded then, not in the same frame.
	/// </summary>
	public void ClearMemory() 
	{
		StopCoroutine("ActuallyUnload");
		StartCoroutine(ActuallyUnload());
	}

	IEnumerator ActuallyUnload() 
	{
		yield return new WaitForSeconds(2.0F);	
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Short label used in the header and in the rival check of RandomFieldingTeam. DEF and any
	/// unlisted value give "YOU". Labels are not unique, so they cannot stand in for a TeamID.
	/// </summary>
	public string GetTeamShortName(TeamID t) 
	{
		switch(t)
		{
		case TeamID.Afghanistan:
			return "AFG";
		case TeamID.Australia:
			return "AUS";
		case TeamID.Bangladesh:
			return "BAN";
		case TeamID.England:
			return "ENG";
		case TeamID.India:
			return "IND";
		case TeamID.Ireland:
			return "IRE";
		case TeamID.NewZealand:
			return "NZ";
		case TeamID.Pakistan:
			return "PAK";
		case TeamID.SouthAfrica:
			return "SA";
		case TeamID.Scotland:
			return "SCO";	
		case TeamID.SriLanka:
			return "SL";
		case TeamID.UAE:
			return "UAE";
		case TeamID.WestIndies:
			return "WI";
		case TeamID.Zimbabwe:
			return "ZIM";
		case TeamID.HongKong:
			return "HK";
		case TeamID.Oman:
			return "OMAN";
		case TeamID.CSK:
			return "CHE";
		case TeamID.DD:
			return "DEL";		
		case TeamID.KKR:
			return "KOL";		
		case TeamID.KXIP:
			return "PUN";
		case TeamID.MI:
			return "MUM";
		case TeamID.RCB:
			return "BLR";	
		case TeamID.RR:
			return "RAJ";
		case TeamID.SRH:
			return "HYD";
		case TeamID.BMU:
			return "BMU";
		case TeamID.CAN:
			return "CAN";
		case TeamID.KEN:
			return "KEN";
		case TeamID.NAM:
			return "NAM";
		case TeamID.NLD:
			return "NLD";
		case TeamID.USA:
			return "USA";
		case TeamID.Australia_Ashes:
			return "AUS";
		case TeamID.England_Ashes:
			return "ENG";
		case TeamID.AS:
			return "ADE";
		case TeamID.BH:
			return "BRI";
		case TeamID.HH:
			return "HOB";
		case TeamID.MR:
			return "MLR";	
		case TeamID.MS:
			return "MLS";
		case TeamID.PS:
			return "PER";
		case TeamID.SS:
			return "SY6";
		case TeamID.ST:
			return "SYT";
		case TeamID.AA:
			return "AUC";	
		case TeamID.CW:
			return "CNT";
		case TeamID.CDS:
			return "CD";
		case TeamID.NK:
			return "KNI";
		case TeamID.OV:
			return "OTA";
		case TeamID.WF:
			return "WEL";
		case TeamID.DF:
			return "DRB";
		case TeamID.DJ:
		return "DUR";
		case TeamID.EE:
		return "ESS";
		case TeamID.G:
		return "GLM";
		case TeamID.GG:
		return "GLO";
		case TeamID.H:
		return "HAM";
		case TeamID.KS:
		return "KENT";
		case TeamID.LF:
		return "LEI";
		case TeamID.LL:
		return "LAN";
		case TeamID.MP:
		return "MID";
		case TeamID.NO:
		return "NOT";
		case TeamID.NS:
		return "NTP";
		case TeamID.SOM:		
		return "SOM";
		case TeamID.SUSS:
		return "SUS";
		case TeamID.SUR:
		return "SUR";
		case TeamID.WS:
		return "WOR";
		case TeamID.YV:
		return "YOR";
		case TeamID.BB:
		return "BIR";
		case TeamID.DEF:
			return "YOU";
		default:
		return "YOU";
		}
	}

	/// <summary>
	/// A second string key per team. It differs from GetTeamShortName for RemoveAds ("removeAds")
	/// and Oman ("OMN" rather than "OMAN"). It gives the Ashes sides keys of their own
	/// ("AUS_ASHES", "ENG_ASHES") apart from Australia and England, and for most county sides it
	/// uses the enum name, such as "KS" or "SUSS".
	/// </summary>
	public string GetTeamStoreName(TeamID t) 
	{
		switch(t)
		{
		case TeamID.RemoveAds:
			return "removeAds";
		case TeamID.Afghanistan:
			return "AFG";
		case TeamID.Australia:
			return "AUS";
		case TeamID.Bangladesh:
			return "BAN";
		case TeamID.England:
			return "ENG";
		case TeamID.India:
			return "IND";
		case TeamID.Ireland:
			return "IRE";
		case TeamID.NewZealand:
			return "NZ";
		case TeamID.Pakistan:
			return "PAK";
		case TeamID.SouthAfrica:
			return "SA";
		case TeamID.Scotland:
			return "SCO";	
		case TeamID.SriLanka:
			return "SL";
		case TeamID.UAE:
			return "UAE";
		case TeamID.WestIndies:
			return "WI";
		case TeamID.Zimbabwe:
			return "ZIM";
		case TeamID.HongKong:
			return "HK";
		case TeamID.Oman:
			return "OMN";
		case TeamID.CSK:
			return "CHE";
		case TeamID.DD:
			return "DEL";		
		case TeamID.KKR:
			return "KOL";		
		case TeamID.KXIP:
			return "PUN";
		case TeamID.MI:
			return "MUM";
		case TeamID.RCB:
			return "BLR";	
		case TeamID.RR:
			return "RAJ";
		case TeamID.SRH:
			return "HYD";
		case TeamID.BMU:
			return "BMU";
		case TeamID.CAN:
			return "CAN";
		case TeamID.KEN:
			return "KEN";
		case TeamID.NAM:
			return "NAM";
		case TeamID.NLD:
			return "NLD";
		case TeamID.USA:
			return "USA";
		case TeamID.Australia_Ashes:
			return "AUS_ASHES";
		case TeamID.England_Ashes:
			return "ENG_ASHES";
		case TeamID.AS:
			return "ADE";
		case TeamID.BH:
			return "BRI";
		case TeamID.HH:
			return "HOB";
		case TeamID.MR:
			return "MLR";	
		case TeamID.MS:
			return "MLS";
		case TeamID.PS:
			return "PER";
		case TeamID.SS:
			return "SY6";
		case TeamID.ST:
			return "SYT";
		case TeamID.AA:
			return "AUC";	
		case TeamID.CW:
			return "CNT";
		case TeamID.CDS:
			return "CD";
		case TeamID.NK:
			return "KNI";
		case TeamID.OV:
			return "OTA";
		case TeamID.WF:
			return "WEL";
		case TeamID.DF:
			return "DF";
		case TeamID.DJ:
		return "DJ";
		case TeamID.EE:
		return "EE";
		case TeamID.G:
		return "G";
		case TeamID.GG:
		return "GG";
		case TeamID.H:
		return "H";
		case TeamID.KS:
		return "KS";
		case TeamID.LF:
		return "LF";
		case TeamID.LL:
		return "LL";
		case TeamID.MP:
		return "MP";
		case TeamID.NO:
		return "NO";
		case TeamID.NS:
		return "NS";
		case TeamID.SOM:		
		return "SOM";
		case TeamID.SUSS:
		return "SUSS";
		case TeamID.SUR:
		return "SUR";
		case TeamID.WS:
		return "WS";
		case TeamID.YV:
		return "YV";
		case TeamID.BB:
		return "BB";
		case TeamID.DEF:
			return "YOU";
		default:
		return "YOU";
		}
	}

	/// <summary>
	/// Batting label first, then fielding: with India batting against Pakistan this gives "IND VS
	/// PAK".
	/// </summary>
	public string GetCurrentTeamNames() 
	{
        return GetTeamShortName(currentBattingTeam) + " VS " + GetTeamShortName(currentFieldingTeam);
	}

	/// <summary>
	/// Returns the asset name that both loaders put after "Teams/", so Australia resolves to
	/// "Teams/sheetAU1". RemoveAds has no case and, like any unlisted value, falls to India's
	/// sheet, while DEF has a sheet of its own.
	/// </summary>
	public string GetTeamSpriteSheet(TeamID t) 
	{
		switch(t)
		{
		case TeamID.Afghanistan:
			return "sheetAF1";
		case TeamID.Australia:
			return "sheetAU1";
		case TeamID.Bangladesh:
			return "sheetBN1";
		case TeamID.England:
			return "sheetEN1";
		case TeamID.India:
			return "sheetIN1";
		case TeamID.Ireland:
			return "sheetIR1";
		case TeamID.NewZealand:
			return "sheetNZ1";
		case TeamID.Pakistan:
			return "sheetPK1";
		case TeamID.SouthAfrica:
			return "sheetSA1";
		case TeamID.Scotland:
			return "sheetSC1";	
		case TeamID.SriLanka:
			return "sheetSL1";
		case TeamID.UAE:
			return "sheetUA1";
		case TeamID.WestIndies:
			return "sheetWI1";
		case TeamID.Zimbabwe:
			return "sheetZI1";
		case TeamID.HongKong:
			return "sheetHK1";
		case TeamID.Oman:
			return "sheetOM1";
		case TeamID.CSK:
			return "sheetCSK1";
		case TeamID.DD:
			return "sheetDD1";		
		case TeamID.KKR:
			return "sheetKKR1";		
		case TeamID.KXIP:
			return "sheetKXIP1";
		case TeamID.MI:
			return "sheetMI1";
		case TeamID.RCB:
			return "sheetRCB1";	
		case TeamID.RR:
			return "sheetRR1";
		case TeamID.SRH:
			return "sheetSRH1";
		case TeamID.BMU:
			return "sheetBM1";
		case TeamID.CAN:
			return "sheetCA1";
		case TeamID.KEN:
			return "sheetKE1";
		case TeamID.NAM:
			return "sheetNA1";
		case TeamID.NLD:
			return "sheetNL1";
		case TeamID.USA:
			return "sheetUS1";
		case TeamID.Australia_Ashes:
			return "sheetAUS_ASHES1";
		case TeamID.England_Ashes:
			return "sheetENG_ASHES1";
		case TeamID.AS:
			return "sheetAS1";
		case TeamID.BH:
			return "sheetBH1";
		case TeamID.HH:
			return "sheetHH1";
		case TeamID.MR:
			return "sheetMR1";	
		case TeamID.MS:
			return "sheetMS1";
		case TeamID.PS:
			return "sheetPS1";
		case TeamID.SS:
			return "sheetSS1";
		case TeamID.ST:
			return "sheetST1";
		case TeamID.AA:
			return "sheetAA1";	
		case TeamID.CW:
			return "sheetCW1";
		case TeamID.CDS:
			return "sheetCDS1";
		case TeamID.NK:
			return "sheetNK1";
		case TeamID.OV:
			return "sheetOV1";
		case TeamID.WF:
			return "sheetWF1";
		case TeamID.DF:
			return "sheetDF1";
		case TeamID.DJ:
		return "sheetDJ1";
		case TeamID.EE:
		return "sheetEE1";
		case TeamID.G:
		return "sheetGM1";
		case TeamID.GG:
		return "sheetGG1";
		case TeamID.H:
		return "sheetHM1";
		case TeamID.KS:
		return "sheetKS1";
		case TeamID.LF:
		return "sheetLF1";
		case TeamID.LL:
		return "sheetLL1";
		case TeamID.MP:
		return "sheetMP1";
		case TeamID.NO:
		return "sheetNO1";
		case TeamID.NS:
		return "sheetNS1";
		case TeamID.SOM:		
		return "sheetSO1";
		case TeamID.SUSS:
		return "sheetSUSS1";
		case TeamID.SUR:
		return "sheetSU1";
		case TeamID.WS:
		return "sheetWR1";
		case TeamID.YV:
		return "sheetYV1";
		case TeamID.BB:
		return "sheetBB1";
		case TeamID.DEF:
			return "sheetDEF1";
		default:
			return "sheetIN1";
		}
	}

	/// <summary>
	/// Changes the batting side: it loads and applies the new sheet, schedules unloading of the old
	/// one, records and saves the choice, then draws a fresh rival. currentBattingTeam must be set
	/// before RandomFieldingTeam, so the rival check compares against the new side. The header set
	/// inside LoadFieldingSide is written once more at the end.
	/// </summary>
	public void SelectBatsmenTeam(TeamID t) 
	{
		listBatsmen = Resources.LoadAll <Sprite>("Teams/" + GetTeamSpriteSheet(t));
		batsman1.LoadList();
		batsman2.LoadList();

        // The unload runs two seconds later, after the fielding sheet below has also been replaced
        // in this same call.
        ClearMemory();
		currentBattingTeam = t;
		StoreBatsmenTeam();
		RandomFieldingTeam();
        levelGUI.SetFieldName(GetCurrentTeamNames());
	}

	/// <summary>
	/// Returns the array itself, so a later load changes what callers get on their next call but
	/// not an array they already hold.
	/// </summary>
	public Sprite[] getBatsmenList()
	{
		return listBatsmen;
	}

	public Sprite[] getFielderList()
	{
		return listFielders;
	}

	/// <summary>
	/// A missing key gives 23, which maps to DEF, so a first run starts with the DEF side batting.
	/// </summary>
	public TeamID GetStoredBatsmen() 
	{
		int storedTeam = PlayerPrefs.GetInt("currentBattingTeam", 23);
		return GetBatsmenTeamId(storedTeam);
	}

	/// <summary>
	/// Inverse of GetBatsmenTeamNumber for the numbers 1 to 66 it writes; any other stored number,
	/// including 0, falls back to DEF. These numbers live in saved PlayerPrefs, so renumbering one
	/// would make existing saves load a different team.
	/// </summary>
	public TeamID GetBatsmenTeamId(int c)
	{
		switch(c) 
		{
		case 1: //AFGHANISTAN
			return TeamID.Afghanistan;
		case 2: //AUSTRALIA
			return TeamID.Australia;
		case 3: //BANGLADESH
			return TeamID.Bangladesh;
		case 4: //ENGLAND
			return TeamID.England;
		case 5: //INDIA
			return TeamID.India;
		case 6: //IRELAND
			return TeamID.Ireland;
		case 7: //NEW ZEALAND
			return TeamID.NewZealand;
		case 8: //PAKISTAN
			return TeamID.Pakistan;
		case 9: //SOUTH AFRICA
			return TeamID.SouthAfrica;
		case 10: //SCOTLAND
			return TeamID.Scotland;
		case 11: //SRI LANKA
			return TeamID.SriLanka;
		case 12: //UAE
			return TeamID.UAE;
		case 13: //WEST INDIES
			return TeamID.WestIndies;
		case 14: //ZIMBABWE
			return TeamID.Zimbabwe;
		case 15: //CSK
			return TeamID.CSK;
		case 16: //DC
			return TeamID.DD;
		case 17: //KKR
			return TeamID.KKR;
		case 18: //KXIP
			return TeamID.KXIP;
		case 19: //MI
			return TeamID.MI;
		case 20: //RCB
			return TeamID.RCB;
		case 21: //RR
			return TeamID.RR;
		case 22: //SRH
			return TeamID.SRH;
		case 23: //DEF
			return TeamID.DEF;
		case 24: //BMU
			return TeamID.BMU;		
		case 25: //CAN
			return TeamID.CAN;
		case 26: //KEN
			return TeamID.KEN;		
		case 27: //NAM
			return TeamID.NAM;
		case 28: //NLD
			return TeamID.NLD;
		case 29: //USA
			return TeamID.USA;
		case 30: //AUS_ASHES
			return TeamID.Australia_Ashes;
		case 31: //ENG_ASHES
			return TeamID.England_Ashes;
		case 32: //AS
			return TeamID.AS;
		case 33: //BH
			return TeamID.BH;
		case 34: //HH
			return TeamID.HH;
		case 35: //MR
			return TeamID.MR;
		case 36: //MS
			return TeamID.MS;		
		case 37: //PS
			return TeamID.PS;
		case 38: //SS
			return TeamID.SS;		
		case 39: //ST
			return TeamID.ST;
		case 40: //AA
			return TeamID.AA;
		case 41: //CW
			return TeamID.CW;		
		case 42: //CDS
			return TeamID.CDS;
		case 43://NK
		return TeamID.NK;		
		case 44://OV
		return TeamID.OV;
		case 45: //WF
			return TeamID.WF;
		case 46: //REMOVE ADS
		return TeamID.RemoveAds;
		case 47: //DF
		return TeamID.DF;
		case 48: //DJ
		return TeamID.DJ;
		case 49: //EE
		return TeamID.EE;
		case 50: //G
		return TeamID.G;
		case 51: //GG
		return TeamID.GG;
		case 52: //H
		return TeamID.H;
		case 53: //KS
		return TeamID.KS;		
		case 54: //LF
		return TeamID.LF;
		case 55: //LL
		return TeamID.LL;		
		case 56: //MP
		return TeamID.MP;
		case 57: //NO
		return TeamID.NO;		
		case 58: //NS
		return TeamID.NS;
		case 59: //SOM
		return TeamID.SOM;		
		case 60: //SUSS
		return TeamID.SUSS;
		case 61: //SUR
		return TeamID.SUR;		
		case 62: //WS
		return TeamID.WS;
		case 63: //YV
		return TeamID.YV;
		case 64: //BB
		return TeamID.BB;
		case 65: //HongKong
		return TeamID.HongKong;
		case 66: //Oman
		return TeamID.Oman;
		default:
			return TeamID.DEF;
		}
	}

	/// <summary>
	/// Full display name; DEF gives "YOU" and any unlisted value gives "INDIA".
	/// </summary>
	public string GetTeamName(TeamID t) 
	{
		switch(t) 
		{
		case TeamID.DEF:
			return "YOU";
		case TeamID.RemoveAds: //REMOVE ADS
			return "REMOVE ADS";
		case TeamID.Afghanistan: //AFGHANISTAN
			return "AFGHANISTAN";
		case TeamID.Australia: //AUSTRALIA
			return "AUSTRALIA";
		case TeamID.Bangladesh: //BANGLADESH
			return "BANGLADESH";
		case TeamID.CSK: //CSK
			return "CHENNAI";
		case TeamID.DD: //DC
			return "DELHI";
		case TeamID.England: //ENGLAND
			return "ENGLAND";
		case TeamID.India: //INDIA
			return "INDIA";
		case TeamID.Ireland: //IRELAND
			return "IRELAND";
		case TeamID.KKR: //KKR
			return "KOLKATA";
		case TeamID.KXIP: //KXIP
			return "PUNJAB";
		case TeamID.MI: //MI
			return "MUMBAI";
		case TeamID.NewZealand: //NEW ZEALAND
			return "NEW ZEALAND";
		case TeamID.Pakistan: //PAKISTAN
			return "PAKISTAN";
		case TeamID.RCB: //RCB
			return "BANGALORE";
		case TeamID.RR: //RR
			return "RAJASTHAN";
		case TeamID.Scotland: //SCOTLAND
			return "SCOTLAND";
		case TeamID.SouthAfrica: //SOUTH AFRICA
			return "SOUTH AFRICA";
		case TeamID.SRH: //SRH
			return "HYDERABAD";
		case TeamID.SriLanka: //SRI LANKA
			return "SRI LANKA";
		case TeamID.UAE: //UAE
			return "U.A.E.";
		case TeamID.WestIndies: //WEST INDIES
			return "WEST INDIES";
		case TeamID.Zimbabwe: //ZIMBABWE
			return "ZIMBABWE";
		case TeamID.HongKong: //HONG KONG
			return "HONG KONG";
		case TeamID.Oman: //OMAN
			return "OMAN";			
		case TeamID.BMU: //BMU
			return "BERMUDA";
		case TeamID.CAN: //CA
			return "CANADA";
		case TeamID.KEN: //KE
			return "KENYA";
		case TeamID.NAM: //NA
			return "NAMIBIA";
		case TeamID.NLD: //NL
			return "NETHERLANDS";
		case TeamID.USA: //USA
			return "USA";
		case TeamID.Australia_Ashes: //AUS_ASHES
			return "AUSTRALIA (ASHES)";
		case TeamID.England_Ashes: //ENG_ASHES
			return "ENGLAND (ASHES)";
		case TeamID.AS: //AS
			return "ADELAIDE";
		case TeamID.BH: //BH
			return "BRISBANE";
		case TeamID.HH: //HH
			return "HOBART";
		case TeamID.MR: //MR
			return "MELBOURNE REN";
		case TeamID.MS: //MS
			return "MELBOURNE ST";
		case TeamID.PS: //PS
			return "PERTH";
		case TeamID.SS: //SS
			return "SYDNEY 6";
		case TeamID.ST: //ST
			return "SYDNEY TH";
		case TeamID.AA: //AA
			return "AUCKLAND";
		case TeamID.CW: //CW
			return "CANTERBURY";
		case TeamID.CDS: //CDS
			return "CENTRAL DISTRICT";
		case TeamID.NK: //NK
			return "KNIGHTS";
		case TeamID.OV: //OV
			return "OTAGO";
		case TeamID.WF: //WF
			return "WELLINGTON";
		case TeamID.DF: //DF
			return "DERBYSHIRE";
		case TeamID.DJ:
		return "DURHAM";
		case TeamID.EE:
		return "ESSEX";
		case TeamID.G:
		return "GLAMORGAN";
		case TeamID.GG:
		return "GLOUCESTERSHIRE";
		case TeamID.H:
		return "HAMPSHIRE";
		case TeamID.KS:
		return "KENT";
		case TeamID.LF:
		return "LEICESTERSHIRE";
		case TeamID.LL:
		return "LANCASHIRE";
		case TeamID.MP:
		return "MIDDLESEX";
		case TeamID.NO:
		return "NOTTINGHAMSHIRE";
		case TeamID.NS:
		return "NORTHAMPTONSHIRE";
		case TeamID.SOM:		
		return "SOMERSET";
		case TeamID.SUSS:
		return "SUSSEX";
		case TeamID.SUR:
		return "SURREY";
		case TeamID.WS:
		return "WORCESTERSHIRE";
		case TeamID.YV:
		return "YORKSHIRE";
		case TeamID.BB:
		return "BIRMINGHAM";
		default:
			return "INDIA";
		}
	}

	/// <summary>
	/// Writes the number from GetBatsmenTeamNumber under the key GetStoredBatsmen reads.
	/// PlayerPrefs.Save writes the choice to disk now instead of waiting for the application to
	/// quit.
	/// </summary>
	void StoreBatsmenTeam() 
	{
		int storeCurrentTeam = GetBatsmenTeamNumber(currentBattingTeam);
		PlayerPrefs.SetInt("currentBattingTeam", storeCurrentTeam);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Numbers are set by hand, not taken from the enum's underlying values, so reordering TeamID
	/// does not change saved data. A value with no case is stored as 1, which reads back as
	/// Afghanistan.
	/// </summary>
	public int GetBatsmenTeamNumber(TeamID cb)
	{
		int teamNumber = 0;
		switch(cb)
		{
		case TeamID.Afghanistan:
			teamNumber = 1;
			break;
		case TeamID.Australia:
			teamNumber = 2;
			break;
		case TeamID.Bangladesh:
			teamNumber = 3;
			break;
		case TeamID.England:
			teamNumber = 4;
			break;
		case TeamID.India:
			teamNumber = 5;
			break;
		case TeamID.Ireland:
			teamNumber = 6;
			break;
		case TeamID.NewZealand:
			teamNumber = 7;
			break;
		case TeamID.Pakistan:
			teamNumber = 8;
			break;
		case TeamID.SouthAfrica:
			teamNumber = 9;
			break;
		case TeamID.Scotland:
			teamNumber = 10;
			break;
		case TeamID.SriLanka:
			teamNumber = 11;
			break;
		case TeamID.UAE:
			teamNumber = 12;
			break;
		case TeamID.WestIndies:
			teamNumber = 13;
			break;
		case TeamID.Zimbabwe:
			teamNumber = 14;
			break;
		case TeamID.CSK: //CSK
			teamNumber = 15;
			break;
		case TeamID.DD: //DC
			teamNumber = 16;
			break;
		case TeamID.KKR: //KKR
			teamNumber = 17;
			break;
		case TeamID.KXIP: //KXIP
			teamNumber = 18;
			break;
		case TeamID.MI: //MI
			teamNumber = 19;
			break;
		case TeamID.RCB: //RCB
			teamNumber = 20;
			break;
		case TeamID.RR: //RR
			teamNumber = 21;
			break;
		case TeamID.SRH: //SRH
			teamNumber = 22;
			break;
		case TeamID.DEF:
			teamNumber = 23;
			break;
		case TeamID.BMU:
			teamNumber = 24;
			break;
		case TeamID.CAN:
			teamNumber = 25;
			break;
		case TeamID.KEN:
			teamNumber = 26;
			break;
		case TeamID.NAM:
			teamNumber = 27;
			break;
		case TeamID.NLD:
			teamNumber = 28;
			break;
		case TeamID.USA:
			teamNumber = 29;
			break;
		case TeamID.Australia_Ashes:
			teamNumber = 30;
			break;
		case TeamID.England_Ashes:
			teamNumber = 31;
			break;
		case TeamID.AS:
			teamNumber = 32;
			break;		
		case TeamID.BH:
			teamNumber = 33;
			break;
		case TeamID.HH:
			teamNumber = 34;
			break;		
		case TeamID.MR:
			teamNumber = 35;
			break;		
		case TeamID.MS:
			teamNumber = 36;
			break;	
		case TeamID.PS:
			teamNumber = 37;
			break;
		case TeamID.SS:
			teamNumber = 38;
			break;
		case TeamID.ST:
			teamNumber = 39;
			break;
		case TeamID.AA:
			teamNumber = 40;
			break;
		case TeamID.CW:
			teamNumber = 41;
			break;
		case TeamID.CDS:
			teamNumber = 42;
			break;
		case TeamID.NK:
			teamNumber = 43;
			break;
		case TeamID.OV:
			teamNumber = 44;
			break;
		case TeamID.WF:
			teamNumber = 45;
			break;
		case TeamID.RemoveAds:
			teamNumber = 46;
			break;
		case TeamID.DF:
			teamNumber = 47;
			break;
		case TeamID.DJ:
		teamNumber = 48;
			break;
		case TeamID.EE:
		teamNumber = 49;
			break;
		case TeamID.G:
		teamNumber = 50;
			break;
		case TeamID.GG:
		teamNumber = 51;
			break;
		case TeamID.H:
		teamNumber = 52;
			break;
		case TeamID.KS:
		teamNumber = 53;
			break;
		case TeamID.LF:
		teamNumber = 54;
			break;
		case TeamID.LL:
		teamNumber = 55;
			break;
		case TeamID.MP:
		teamNumber = 56;
			break;
		case TeamID.NO:
		teamNumber = 57;
			break;
		case TeamID.NS:
		teamNumber = 58;
			break;
		case TeamID.SOM:		
		teamNumber = 59;
			break;
		case TeamID.SUSS:
		teamNumber = 60;
			break;
		case TeamID.SUR:
		teamNumber = 61;
			break;
		case TeamID.WS:
		teamNumber = 62;
			break;
		case TeamID.YV:
		teamNumber = 63;
			break;
		case TeamID.BB:
		teamNumber = 64;
			break;
		case TeamID.HongKong:
		teamNumber = 65;
			break;
		case TeamID.Oman:
		teamNumber = 66;
			break;
		default:
			teamNumber = 1;
			break;
		}

		return teamNumber;
	}

}

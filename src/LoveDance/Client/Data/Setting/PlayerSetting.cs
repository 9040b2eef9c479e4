/*
 * Keeps the player's local preferences in PlayerSetting.ini, loaded once into a lazily created
 * singleton and exposed through static properties. The private playersetting getter runs on first
 * use: it reads every key with a default into instance fields and parses two role-to-date maps.
 * Each setter compares with the cached field and passes a changed value to the ini object, so the
 * cached fields and the ini stay in step. InitPlayerSetting has to run before any member that
 * reaches the loader, because the directory is read only on that first load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Setting
{
	/// <summary>
	/// Static facade over a single instance; callers never need the public constructor, since every
	/// property goes through the playersetting getter.
	/// </summary>
	public class PlayerSetting
	{
		/// <summary>
		/// Shared date text format for the recharge, cloth dye and diamond dates; it holds only
		/// month, day and year, so the time of day is lost when a date is stored and read back.
		/// </summary>
		public static readonly string s_TimeFormat = "MM/dd/yyyy";

		/// <summary>
		/// Created on first read of playersetting and kept for the rest of the process; nothing
		/// here resets it.
		/// </summary>
		private static PlayerSetting s_PlayerSetting = null;
		/// <summary>
		/// Joined straight to the file name with no separator added, so "conf/" gives
		/// "conf/PlayerSetting.ini" and the value must end with a separator.
		/// </summary>
		private static string s_ConfDir = string.Empty;
		private XQIni m_PlayerData = new XQIni();

		/// <summary>
		/// Static map that is neither loaded from nor written to the ini by this class.
		/// </summary>
		private static Dictionary<byte, bool> m_FunctionIsNewDic = new Dictionary<byte, bool>();
		/// <summary>
		/// Filled outside this class; here only IntimateAsk reads it, and nothing here saves it.
		/// </summary>
		public static Dictionary<byte, int> m_SomePlayerSetting = new Dictionary<byte, int>();

		public PlayerSetting()
		{
		}

		/// <summary>
		/// Lazy loader: the first access creates the instance, loads the ini and copies each key
		/// into a field. Most flags count any nonzero number as true; ChatPhoto and ParsingExtra
		/// count only 1 as true. The default passed to each read is used when the key is missing.
		/// </summary>
		private static PlayerSetting playersetting { 
			get {
				if (null == s_PlayerSetting) {
					s_PlayerSetting = new PlayerSetting();
					s_PlayerSetting.m_PlayerData.LoadIni(s_ConfDir + "PlayerSetting.ini", true, false);
					
					// Default 1, so a missing key means the password is remembered.
					s_PlayerSetting.m_bRemeberPwd = (s_PlayerSetting.m_PlayerData.GetInt( "Login", "RemeberPwd", 1) == 0) ? false : true;
					
					s_PlayerSetting.m_bEmptyScene = (s_PlayerSetting.m_PlayerData.GetInt( "StageScene", "EmptyScene",0) == 0) ? false : true;
					
					s_PlayerSetting.m_bFixedCamera = (s_PlayerSetting.m_PlayerData.GetInt( "StageScene", "FixCamera",0) == 0) ? false : true;

					s_PlayerSetting.m_bGuideRadio = (s_PlayerSetting.m_PlayerData.GetInt( "StageScene", "GuideRadio",0) == 0) ? false : true;

					s_PlayerSetting.m_bHideEffect = (s_PlayerSetting.m_PlayerData.GetInt( "StageScene", "HideEffect",0) == 0) ? false : true;

					s_PlayerSetting.m_bMoneyFirst = (s_PlayerSetting.m_PlayerData.GetInt( "Mall", "MoneyFirst", 1) == 0) ? false : true;

					s_PlayerSetting.m_bUseVSync = (s_PlayerSetting.m_PlayerData.GetInt( "VSync", "UseVSync", 1) == 0) ? false : true;
					
					s_PlayerSetting.m_bMusicGuide = (s_PlayerSetting.m_PlayerData.GetInt( "NewGuide", "MusicGuide", 1) == 0) ? false : true;
					
					s_PlayerSetting.m_bChangeModeGuide = (s_PlayerSetting.m_PlayerData.GetInt( "NewGuide", "ChangeModeGuide", 1) == 0) ? false : true;
					
					// Read-only value with default 2; nothing in this class writes it back.
					s_PlayerSetting.m_nRhythmAdjustRound = s_PlayerSetting.m_PlayerData.GetInt( "RhythmMode", "AdjustRound", 2);

					// Default 100 when the key is missing.
					s_PlayerSetting.m_nClothEffectLevel = s_PlayerSetting.m_PlayerData.GetInt( "ClothEffectLevel", "EffectLevel", 100);

					s_PlayerSetting.m_nAmuseFashionLevel = s_PlayerSetting.m_PlayerData.GetInt( "FashionLevel", "Amusement", 0);
					s_PlayerSetting.m_nWeddingFashionLevel = s_PlayerSetting.m_PlayerData.GetInt( "FashionLevel", "WeddingRoom", 0);

					s_PlayerSetting.m_ShowFriends = (s_PlayerSetting.m_PlayerData.GetInt( "LBS", "ShowFriends", 1) == 0) ? false : true;
					s_PlayerSetting.m_ShowStrangers = (s_PlayerSetting.m_PlayerData.GetInt( "LBS", "ShowStrangers", 1) == 0) ? false : true;
					s_PlayerSetting.m_ShowMen = (s_PlayerSetting.m_PlayerData.GetInt( "LBS", "ShowMen", 1) == 0) ? false : true;
					s_PlayerSetting.m_ShowWomen = (s_PlayerSetting.m_PlayerData.GetInt( "LBS", "ShowWomen", 1) == 0) ? false : true;

					s_PlayerSetting.m_ShowWorldMapSpecialEffect = (s_PlayerSetting.m_PlayerData.GetInt( "WorldMap", "SpecialEffect", 0) == 0) ? false : true;
					s_PlayerSetting.m_OpenWorldMapGyro = (s_PlayerSetting.m_PlayerData.GetInt( "WorldMap", "Gyro", 0) == 0) ? false : true;

					s_PlayerSetting.m_LastServerID = s_PlayerSetting.m_PlayerData.GetInt( "ServerCache", "LastSeverID", 0);

					// The int is cast to byte without a check, so a stored 300 would read back as
					// 44.
					s_PlayerSetting.m_nAutoDownLoadNetWorkSetting = (byte)s_PlayerSetting.m_PlayerData.GetInt("DownLoad", "AutoDownLoadSetting", 0);

					// Only a stored 1 is true here; 2 gives false, whereas the != 0 flags above
					// would give true.
					s_PlayerSetting.m_ShowChatPhoto = (s_PlayerSetting.m_PlayerData.GetInt("DownLoad", "ChatPhoto", 1) == 1);

					// Missing key yields null, which the LastExtraVer getter passes through
					// unchanged.
					s_PlayerSetting.mLastExtraVer = s_PlayerSetting.m_PlayerData.GetString("DownLoad", "LastExtraVer", null);
					s_PlayerSetting.mParsingExtra = (s_PlayerSetting.m_PlayerData.GetInt("DownLoad", "ParsingExtra", 0) == 1);

					s_PlayerSetting.m_bHideLightEffect = (s_PlayerSetting.m_PlayerData.GetInt("ClothLightEffect", "LightEffect", 1) == 0) ? false : true;
					
					s_PlayerSetting.mStarShowVoiceSwitch = (s_PlayerSetting.m_PlayerData.GetInt("StarShowVoiceSwitch", "VoiceSwitch", 1) == 0) ? false : true;
                    
					s_PlayerSetting.m_LastRechargeClickTime = s_PlayerSetting.m_PlayerData.GetString("Recharge", "LastClickTime", string.Empty);

					// May be null, which HasOpenMonthCard and OpenMonthCard both check for.
					s_PlayerSetting.m_MonthCardShowList = s_PlayerSetting.m_PlayerData.GetStringList("MonthCard", "ShowList", new char[]{','});


					s_PlayerSetting.m_ChildTitleOpen = (s_PlayerSetting.m_PlayerData.GetInt("ChildTitleSrtting", "IsTitleOpen", 1) == 0) ? false : true;

					s_PlayerSetting.m_ChildHasNew = (s_PlayerSetting.m_PlayerData.GetInt("ChildHasNew", "HasNew", 0) == 0) ? false : true;

					s_PlayerSetting.m_LastClothDyeClickString = s_PlayerSetting.m_PlayerData.GetString("ClothDye", "LastClothDyeClickDict", string.Empty);
					// Fills the static map that the cloth dye get and set methods use; before this
					// line runs it is null.
					s_LastClothDyeClickTime = StringToDictionary(s_PlayerSetting.m_LastClothDyeClickString);

					s_PlayerSetting.m_LastDiamondClickString = s_PlayerSetting.m_PlayerData.GetString("DiamondLeague", "LastDiamondClickDict", string.Empty);
					// Same parsing for the diamond league map, stored in its own section.
					s_LastDiamondClickTime = StringToDictionary(s_PlayerSetting.m_LastDiamondClickString);
				}
				return s_PlayerSetting; 
			}
		}

		/// <summary>
		/// The setter swaps in a whole new dictionary; nothing here copies or saves it.
		/// </summary>
		public static Dictionary<byte, bool> FunctionIsNewDic
		{
			get {return m_FunctionIsNewDic;}
			set { m_FunctionIsNewDic = value; }
		}

		/// <summary>
		/// Only a true value is written as 1, which matches the loader's == 1 test.
		/// </summary>
		public static bool ParsingExtra 
		{
			get { return playersetting.mParsingExtra; }
			set {
				// Reading playersetting in this condition runs the loader, so s_PlayerSetting is
				// non-null on the next lines; an equal value returns without touching the ini.
				if (playersetting.mParsingExtra != value) {
					playersetting.mParsingExtra = value;
					s_PlayerSetting.m_PlayerData.SetInt( "DownLoad", "ParsingExtra", value ? 1 : 0 );
				}
			}
		}

		public static string LastExtraVer
		{
			get { return playersetting.mLastExtraVer; }
			set {
				// String != compares contents, so setting the same text again, or null over null,
				// writes nothing.
				if (playersetting.mLastExtraVer != value) {
					playersetting.mLastExtraVer = value;
					s_PlayerSetting.m_PlayerData.SetString( "DownLoad", "LastExtraVer", value );
				}
			}
		}

		/// <summary>
		/// Same read, compare and write pattern as ParsingExtra, stored as 1 or 0 under Login.
		/// </summary>
		public static bool RemeberPwd 
		{
			get { return playersetting.m_bRemeberPwd; }
			set {
				if (playersetting.m_bRemeberPwd != value) {
					playersetting.m_bRemeberPwd = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "Login", "RemeberPwd", nValue);
				}
			}
		}


		public static bool ShowChatPhoto 
		{
			get { return playersetting.m_ShowChatPhoto; }
			set {
				if (playersetting.m_ShowChatPhoto != value) {
					playersetting.m_ShowChatPhoto = value;
					// Writes 1 or 0; the loader treats only 1 as true, so this round trip holds.
					if (value)
						s_PlayerSetting.m_PlayerData.SetInt( "DownLoad", "ChatPhoto", 1);
					else
						s_PlayerSetting.m_PlayerData.SetInt( "DownLoad", "ChatPhoto", 0);
				}
			}
		}

		public static bool FixedCamera 
		{
			get { return playersetting.m_bFixedCamera; }
			set {
				if (playersetting.m_bFixedCamera != value) {
					playersetting.m_bFixedCamera = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "StageScene", "FixCamera", nValue);
				}
			}
		}

		public static bool EmptyScene 
		{
			get { return playersetting.m_bEmptyScene; }
			set {
				if (playersetting.m_bEmptyScene != value) {
					playersetting.m_bEmptyScene = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "StageScene", "EmptyScene", nValue);
				}
			}
		}

		public static bool GuideRadio 
		{
			get { return playersetting.m_bGuideRadio; }
			set {
				if (playersetting.m_bGuideRadio != value) {
					playersetting.m_bGuideRadio = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "StageScene", "GuideRadio", nValue );
				}
			}
		}

		public static bool HideEffect 
		{
			get { return playersetting.m_bHideEffect; }
			set {
				if (playersetting.m_bHideEffect != value) {
					playersetting.m_bHideEffect = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "StageScene", "HideEffect", nValue);
				}
			}
		}

		public static bool MoneyFirst 
		{
			get { return playersetting.m_bMoneyFirst; }
			set {
				if (playersetting.m_bMoneyFirst != value) {
					playersetting.m_bMoneyFirst = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "Mall", "MoneyFirst", nValue);
				}
			}
		}

		public static bool UseVSync 
		{
			get { return playersetting.m_bUseVSync; }
			set {
				if (playersetting.m_bUseVSync != value) {
					playersetting.m_bUseVSync = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "VSync", "UseVSync", nValue);
				}
			}
		}
		
		public static bool MusicGuide 
		{
			get { return playersetting.m_bMusicGuide; }
			set {
				if (playersetting.m_bMusicGuide != value) {
					playersetting.m_bMusicGuide = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "NewGuide", "MusicGuide", nValue);
				}
			}
		}

		/// <summary>
		/// Getter only; the value comes from the ini or the default 2.
		/// </summary>
		public static int RhythmMode_AdjustRound 
		{
			get { return playersetting.m_nRhythmAdjustRound; }
		}

		/// <summary>
		/// Any int is stored as given; no range is enforced here.
		/// </summary>
		public static int ClothEffectLevel 
		{
			get { return playersetting.m_nClothEffectLevel; }
			set {
				if (playersetting.m_nClothEffectLevel != value) {
					playersetting.m_nClothEffectLevel = value;
					s_PlayerSetting.m_PlayerData.SetInt("ClothEffectLevel", "EffectLevel", value);
				}
			}
		}

		public static int AmuseFashionLevel 
		{
			get { return playersetting.m_nAmuseFashionLevel; }
			set {
				if (playersetting.m_nAmuseFashionLevel != value) {
					playersetting.m_nAmuseFashionLevel = value;
					s_PlayerSetting.m_PlayerData.SetInt( "FashionLevel", "Amusement", value);
				}
			}
		}

		public static int WeddingFashionLevel 
		{
			get { return playersetting.m_nWeddingFashionLevel; }
			set {
				if (playersetting.m_nWeddingFashionLevel != value) {
					playersetting.m_nWeddingFashionLevel = value;
					s_PlayerSetting.m_PlayerData.SetInt( "FashionLevel", "WeddingRoom", value);
				}
			}
		}

		public static bool ChangeModeGuide 
		{
			get { return playersetting.m_bChangeModeGuide; }
			set {
				if (playersetting.m_bChangeModeGuide != value) {
					playersetting.m_bChangeModeGuide = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "NewGuide", "ChangeModeGuide", nValue);
				}
			}
		}

		public static bool ShowFriends 
		{
			get { return playersetting.m_ShowFriends; }
			set {
				if (playersetting.m_ShowFriends != value) {
					playersetting.m_ShowFriends = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "LBS", "ShowFriends", nValue );
				}
			}
		}

		public static bool ShowStrangers 
		{
			get { return playersetting.m_ShowStrangers; }
			set {
				if (playersetting.m_ShowStrangers != value) {
					playersetting.m_ShowStrangers = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "LBS", "ShowStrangers", nValue );
				}
			}
		}

		public static bool ShowMen 
		{
			get { return playersetting.m_ShowMen; }
			set {
				if (playersetting.m_ShowMen != value) {
					playersetting.m_ShowMen = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "LBS", "ShowMen", nValue );
				}
			}
		}

		public static bool ShowWomen 
		{
			get { return playersetting.m_ShowWomen; }
			set {
				if (playersetting.m_ShowWomen != value) {
					playersetting.m_ShowWomen = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "LBS", "ShowWomen", nValue );
				}
			}
		}

		public static bool ShowWorldMapSpecialEffect 
		{
			get { return playersetting.m_ShowWorldMapSpecialEffect; }
			set { 
				if (playersetting.m_ShowWorldMapSpecialEffect != value) {
					playersetting.m_ShowWorldMapSpecialEffect = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "WorldMap", "SpecialEffect", nValue );
				}
			}
		}


		/// <summary>
		/// The key text "LastSeverID" must match the loader's exactly, or a saved value would not
		/// be found on the next start.
		/// </summary>
		public static int LastServerID 
		{
			get { return playersetting.m_LastServerID; }
			set {   
				if (playersetting.m_LastServerID != value) {
					playersetting.m_LastServerID = value;
					s_PlayerSetting.m_PlayerData.SetInt( "ServerCache", "LastSeverID", value );
				}
			}
		}

		public static bool OpenWorldMapGyro 
		{
			get { return playersetting.m_OpenWorldMapGyro; }
			set {
				if (playersetting.m_OpenWorldMapGyro != value) {
					playersetting.m_OpenWorldMapGyro = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt( "WorldMap", "Gyro", nValue );
				}
			}
		}

		/// <summary>
		/// The byte widens to int for SetInt, so the stored number is always in 0 to 255.
		/// </summary>
		public static byte AutoDownLoadNetWorkSetting 
		{
			get { return playersetting.m_nAutoDownLoadNetWorkSetting; }
			set {
				if (playersetting.m_nAutoDownLoadNetWorkSetting != value) {
					playersetting.m_nAutoDownLoadNetWorkSetting = value;
					s_PlayerSetting.m_PlayerData.SetInt("DownLoad", "AutoDownLoadSetting", value);
				}
			}
		}
		
		/// <summary>
		/// Backed by m_bHideLightEffect and the ClothLightEffect/LightEffect key; with default 1 it
		/// reads true when the key is missing.
		/// </summary>
		public static bool ShowLightEffect 
		{
			get { return playersetting.m_bHideLightEffect; }
			set {
				if (playersetting.m_bHideLightEffect != value) {
					playersetting.m_bHideLightEffect = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt("ClothLightEffect", "LightEffect", nValue);
				}
			}
		}

		public static bool StarShowVoiceSwitch
		{
			get { return playersetting.mStarShowVoiceSwitch; }
			set {
				if (playersetting.mStarShowVoiceSwitch != value) {
					playersetting.mStarShowVoiceSwitch = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt("StarShowVoiceSwitch", "VoiceSwitch", nValue);
				}
			}
		}
        
		/// <summary>
		/// Stored as text in s_TimeFormat; an empty or unparsable string gives DateTime.MinValue,
		/// because TryParseExact sets that on failure.
		/// </summary>
		public static DateTime LastRechargeClickTime
		{
			get { 
				DateTime temp;
				DateTime.TryParseExact(playersetting.m_LastRechargeClickTime, s_TimeFormat, null, System.Globalization.DateTimeStyles.None, out temp);
				return temp;
			}
			set {
				DateTime temp;
				DateTime.TryParseExact(playersetting.m_LastRechargeClickTime, s_TimeFormat, null, System.Globalization.DateTimeStyles.None, out temp);
				// Compares the whole DateTime, so a value with a time of day never equals the
				// parsed midnight date and rewrites the same date text.
				if ( temp != value) {
					string strValue = value.ToString(s_TimeFormat);
					playersetting.m_LastRechargeClickTime = strValue;
					s_PlayerSetting.m_PlayerData.SetString("Recharge", "LastClickTime", strValue);
				}
			}
		}

		/// <summary>
		/// True only when key 5 exists in m_SomePlayerSetting with a nonzero value; a missing key
		/// gives false.
		/// </summary>
		public static bool IntimateAsk {

			get { 
				bool result = false;
				if(m_SomePlayerSetting.ContainsKey((byte)5))
				{
					result =  m_SomePlayerSetting[(byte)5] == 0 ? false: true;
				}
				return result;
			}
			
		}

		/// <summary>
		/// Goes through the lazy loader first, so it does not rely on some other property
		/// having been read first.
		/// </summary>
		public static bool HasOpenMonthCard(string roleId)
		{
			// Reading playersetting here runs the loader before s_PlayerSetting is used on the
			// next line.
			if (null == playersetting.m_MonthCardShowList)
				return false;
			return s_PlayerSetting.m_MonthCardShowList.Contains(roleId);
		}

		public static void OpenMonthCard( string roleId )
		{
			// A null list is replaced with an empty one so the add below can proceed; a warning is
			// logged.
			if (null == playersetting.m_MonthCardShowList) {
				Debug.LogWarning("PlayerSetting.AddMonthCardId temp should not be null");
				s_PlayerSetting.m_MonthCardShowList = new List<string>();
			}

			// A role id already in the list is skipped; otherwise the whole list is joined with
			// commas and written, replacing the stored text.
			if (false == s_PlayerSetting.m_MonthCardShowList.Contains(roleId)) {
				s_PlayerSetting.m_MonthCardShowList.Add(roleId);
				s_PlayerSetting.m_PlayerData.SetString("MonthCard", "ShowList", string.Join(",", s_PlayerSetting.m_MonthCardShowList.ToArray()) );
			}
		}

		/// <summary>
		/// Must run before the first access to any member that reaches the loader; a call made
		/// after that has no effect on the file already loaded.
		/// </summary>
		public static void InitPlayerSetting( string confDir )
		{
			s_ConfDir = confDir;
		}

		public static bool ChildTitleOpen
		{
			get { return playersetting.m_ChildTitleOpen; }
			set {
				if (playersetting.m_ChildTitleOpen != value) {
					playersetting.m_ChildTitleOpen = value;
					int nValue = value ? 1 : 0;
					// Section name "ChildTitleSrtting" must stay the same as in the loader for the
					// value to round-trip.
					s_PlayerSetting.m_PlayerData.SetInt("ChildTitleSrtting", "IsTitleOpen", nValue);
				}
			}
		}

		public static bool ChildHasNew
		{
			get { return playersetting.m_ChildHasNew; }
			set {
				if (playersetting.m_ChildHasNew != value) {
					playersetting.m_ChildHasNew = value;
					int nValue = value ? 1 : 0;
					s_PlayerSetting.m_PlayerData.SetInt("ChildHasNew", "HasNew", nValue);
				}
			}
		}

		#region Cloth Dye

		/// <summary>
		/// Maps role id to date text in s_TimeFormat; the loader parses it from the ClothDye
		/// section, and it is null until then.
		/// </summary>
		private static Dictionary<uint, string> s_LastClothDyeClickTime = null;

		/// <summary>
		/// Does not run the loader: if nothing has loaded the settings yet the map is null and the
		/// result is DateTime.MinValue, as it is for an unknown role or unparsable text.
		/// </summary>
		public static DateTime GetLastClothDyeClickTime(uint roleId)
		{
			DateTime date = DateTime.MinValue;
			string value = null;
			if (s_LastClothDyeClickTime != null && s_LastClothDyeClickTime.TryGetValue(roleId, out value)) {
				DateTime.TryParseExact(value, s_TimeFormat, null, System.Globalization.DateTimeStyles.None, out date);
			}
			return date;
		}

		/// <summary>
		/// Runs the lazy loader before using the dictionary; an
		/// unchanged date returns early without writing.
		/// </summary>
		public static void SetLastClothDyeClickTime(uint roleId, DateTime dateTime)
		{
			// The date is compared as formatted text, so two times on the same calendar day count
			// as unchanged.
			string strDate = dateTime.ToString(s_TimeFormat);
			string strDict = null;
			if (null != playersetting && s_LastClothDyeClickTime.ContainsKey(roleId)) {
				if (s_LastClothDyeClickTime[roleId] == strDate) {
					return;
				}
				s_LastClothDyeClickTime[roleId] = strDate;
			} else {
				// Reached only when ContainsKey was false, so Add cannot hit an existing key.
				s_LastClothDyeClickTime.Add(roleId, strDate);
			}
			
			// The whole map is serialized again and replaces the stored text on each change.
			strDict = DictionaryToString(s_LastClothDyeClickTime);
			s_PlayerSetting.m_PlayerData.SetString("ClothDye", "LastClothDyeClickDict", strDict);
		}

		#endregion


		#region Diamond League

		/// <summary>
		/// Role id to date text for the diamond league, filled by the loader from its own section.
		/// </summary>
		private static Dictionary<uint, string> s_LastDiamondClickTime = null;

		/// <summary>
		/// Same lookup as GetLastClothDyeClickTime, with the same MinValue result when the map is
		/// null or the role is missing.
		/// </summary>
		public static DateTime GetLastDiamondClickTime(uint roleId)
		{
			DateTime date = DateTime.MinValue;
			string value = null;
			if (s_LastDiamondClickTime != null && s_LastDiamondClickTime.TryGetValue(roleId, out value)) {
				DateTime.TryParseExact(value, s_TimeFormat, null, System.Globalization.DateTimeStyles.None, out date);
			}
			return date;
		}
		
		/// <summary>
		/// Mirrors SetLastClothDyeClickTime, writing to the DiamondLeague section instead.
		/// </summary>
		public static void SetLastDiamondClickTime(uint roleId, DateTime dateTime)
		{
			string strDate = dateTime.ToString(s_TimeFormat);
			string strDict = null;
			if (null != playersetting && s_LastDiamondClickTime.ContainsKey(roleId)) {
				if (s_LastDiamondClickTime[roleId] == strDate) {
					return;
				}
				s_LastDiamondClickTime[roleId] = strDate;
			} else {
				s_LastDiamondClickTime.Add(roleId, strDate);
			}
			
			strDict = DictionaryToString(s_LastDiamondClickTime);
			s_PlayerSetting.m_PlayerData.SetString("DiamondLeague", "LastDiamondClickDict", strDict);
		}
		#endregion
		

		/// <summary>
		/// Parses "id:text|id:text" pairs; "12:A|7:B" gives {12: "A", 7: "B"}. Empty input splits
		/// to one empty piece and yields an empty map.
		/// </summary>
		private static Dictionary<uint, string> StringToDictionary( string value )
		{
			Dictionary<uint, string> dict = new Dictionary<uint, string>();
			
			string[] pairs = value.Split(new char[]{'|'});
			uint tempUint = 0;
			foreach (string p in pairs) {
				string[] s = p.Split(new char[]{':'});
				// Pieces whose key is not a uint are skipped, and a repeated key keeps the later
				// value.
				if (uint.TryParse(s[0], out tempUint)){
					dict[tempUint] = s[1];
				}
			}
			
			return dict;
		}
		
		/// <summary>
		/// Inverse of StringToDictionary: {12: "A", 7: "B"} becomes "12:A|7:B" in the dictionary's
		/// enumeration order, and an empty map gives an empty string.
		/// </summary>
		private static string DictionaryToString( Dictionary<uint, string> dict )
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<uint, string> kvp in dict) {
				sb.AppendFormat("{0}:{1}|", kvp.Key, kvp.Value);
			}
			if (sb.Length > 0) {
				// Drops the trailing '|' left by the last pair.
				sb.Length--;
			}
			return sb.ToString();
		}

		#region 字段
		/// <summary>
		/// Instance cache filled by the loader; each setter updates its field and the matching ini
		/// key together.
		/// </summary>
		private bool m_bRemeberPwd;
		private bool m_ShowFriends = true;
		private bool m_ShowStrangers = true;
		private bool m_ShowMen = true;
		private bool m_ShowWomen = true;
		private bool m_ShowChatPhoto = true;
		private bool m_bFixedCamera;
		private bool m_bEmptyScene;
		private bool m_bGuideRadio;
		private bool m_bHideEffect;
		private bool m_bMoneyFirst;
		private bool m_bUseVSync;
		private bool m_bMusicGuide;
		private int m_nRhythmAdjustRound;
		private int m_nClothEffectLevel;
		private int m_nAmuseFashionLevel;
		private int m_nWeddingFashionLevel;
		private bool m_bChangeModeGuide;

		private bool m_ShowWorldMapSpecialEffect;
		private int m_LastServerID;
		private bool m_OpenWorldMapGyro;
		private byte m_nAutoDownLoadNetWorkSetting;
		private bool m_bHideLightEffect;
		
		private bool mParsingExtra;
		private string mLastExtraVer;
		private bool mStarShowVoiceSwitch;

		private string m_LastRechargeClickTime = string.Empty;

		private List<string> m_MonthCardShowList;
		private string m_LastClothDyeClickString = string.Empty;
		private string m_LastDiamondClickString = string.Empty;

		private bool m_ChildTitleOpen;
		private bool m_ChildHasNew;
		#endregion
	}

}

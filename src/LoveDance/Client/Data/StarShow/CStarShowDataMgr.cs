/*
 * Holds the star show tables read from one data stream and answers lookups on them: agent clothes,
 * greetings, agent actions, level rows, level-up rows, gifts, favor rows, announcements, refresh
 * prices and quick-finish prices. During Load, callbacks passed to the base loader collect
 * animation names, gift ids and the lowest and highest level. The refresh and quick-finish lists
 * are then sorted by ID, which the two price lookups depend on. A separate key=value rule text is
 * parsed on demand by ParseRules and dropped by ReleaseRules, and GetRule needs it loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /*
    -------------
    解析规则 tips 
    -------------
    */
    public class CStarShowDataMgr : StaticDataMgrBase
    {
        private byte m_nMaxLevel;
        /// <summary>
        /// 明星服装信息
        /// k = [id] v = [CStarShowAgentClothInfo]
        /// </summary>
        private Dictionary<uint, CStarShowAgentClothInfo> m_AgentClothInfoDic;

        /// <summary>
        /// 明星形象请求回应表
        /// k = [id] v = [CStarShowGreetInfo]
        /// </summary>
        private Dictionary<uint, CStarShowGreetInfo> m_GreetInfoDic;

        /// <summary>
        /// 等级商演信息表
        /// key=[level]; v=[CStarShowLevelInfo]
        /// </summary>
        private Dictionary<uint, CStarShowLevelInfo> m_LevelInfoDic;

        /// <summary>
        /// 等级升级经验
        /// key=[等级]; v=[CStarShowLevelUpInfo]
        /// </summary>        
        private Dictionary<uint, CStarShowLevelUpInfo> m_LevelUpInfoDic;

        /// <summary>
        /// 礼物数据信息
        /// key=[道具id] value=CStarShowGiftInfo
        /// </summary>
        private Dictionary<uint, CStarShowGiftInfo> m_GiftInfoDic;

        /// <summary>
        /// 好感度信息
        /// key=[id] value=CStarShowFavorInfo
        /// </summary>
        private Dictionary<uint, CStarShowFavorInfo> m_FavorInfoDic;

        /// <summary>
        /// 赠送礼物后并播放待机动作表所需的动作信息
        /// key=[id] value=CStarShowAnnounceInfo
        /// </summary>
        private Dictionary<uint, CStarShowAnnounceInfo> m_AnnounceInfoDic;

        /// <summary>
        /// 刷新商演次数至4项的次数信息
        /// key=[null] value=[CStarShowRefreshInfo]
        /// </summary>        
        private List<CStarShowRefreshInfo> m_RefreshInfoList;

        /// <summary>
        /// 明星动作配置信息
        /// </summary>
        private List<CStarShowAgentActionInfo> m_AgentActionInfoList;

        /// <summary>
        /// 立刻完成价位表
        /// value=[CStarShowQuickFinishInfo]
        /// </summary>        
        private List<CStarShowQuickFinishInfo> m_QuickFinishInfoList;

        /// <summary>
        /// 所有礼物ID集合 ID-uint
        /// </summary>
        private List<uint> m_AllGiftType;

        /// <summary>
        /// Starts at the byte maximum so that the first level row lowers it, and Load resets it the
        /// same way. With no level rows, MinLevel stays 255 and MaxLevel stays 0.
        /// </summary>
        private byte m_nMinLevel = 255;

        /// <summary>
        /// 所有明星动作集合
        /// </summary>
        private List<string> m_AllAgentAniList;

        /// <summary>
        /// 明星动作A
        /// </summary>
        private List<string> m_AgentActionList;

        /// <summary>
        /// 客户端tips数据 
        /// </summary>
        private Dictionary<string, string> m_RuleTips; 

        /// <summary>
        /// 星级塔最大的等级
        /// </summary>
        public byte MaxLevel { get { return m_nMaxLevel; } }

        /// <summary>
        /// 星级塔最小的等级
        /// </summary>
        public byte MinLevel { get { return m_nMinLevel; } }

        /// <summary>
        /// 所有明星动作集合 公开 以便加载
        /// </summary>
        public List<string> AllAgentAniList { get { return m_AllAgentAniList; } }

        /// <summary>
        /// 明星动作A 公开 以便加载
        /// </summary>
        public List<string> AgentActionList { get { return m_AgentActionList; } }

        /// <summary>
        /// 星级塔规则是否已经加载
        /// </summary>
        public bool LoadedRules { get { return m_RuleTips != null; } }
        
        public CStarShowDataMgr() {}

        public bool Load(XQFileStream file)
        {
            if(file != null && file.IsOpen())
            {
                // Reset here because the callbacks below only add to these collections and only
                // widen the level bounds.
                m_nMaxLevel = 0; m_nMinLevel = byte.MaxValue;
                m_AllAgentAniList = new List<string>(); m_AgentActionList = new List<string>();
                m_AllGiftType = new List<uint>();            

                // m_AgentClothInfoDic
                m_AgentClothInfoDic = new Dictionary<uint, CStarShowAgentClothInfo>(); _Load<CStarShowAgentClothInfo>(file, m_AgentClothInfoDic);

                // m_GreetInfoDic
                m_GreetInfoDic = new Dictionary<uint, CStarShowGreetInfo>(); _Load<CStarShowGreetInfo>(file, m_GreetInfoDic, OnActionGreetInfo);

                // m_AgentActionInfoList
                m_AgentActionInfoList = new List<CStarShowAgentActionInfo>(); _Load<CStarShowAgentActionInfo>(file, m_AgentActionInfoList, OnActionActionInfo);

                // m_LevelInfoDic
                m_LevelInfoDic = new Dictionary<uint, CStarShowLevelInfo>(); _Load<CStarShowLevelInfo>(file, m_LevelInfoDic, OnActionLevelInfo);

                // m_LevelUpInfoDic
                m_LevelUpInfoDic = new Dictionary<uint, CStarShowLevelUpInfo>(); _Load<CStarShowLevelUpInfo>(file, m_LevelUpInfoDic);

                // m_GiftInfoDic
                m_GiftInfoDic = new Dictionary<uint, CStarShowGiftInfo>(); _Load<CStarShowGiftInfo>(file, m_GiftInfoDic, OnActionGiftInfo);

                // m_FavorInfoDic
                m_FavorInfoDic = new Dictionary<uint, CStarShowFavorInfo>(); _Load<CStarShowFavorInfo>(file, m_FavorInfoDic);

                // m_AnnounceInfoDic
                m_AnnounceInfoDic = new Dictionary<uint, CStarShowAnnounceInfo>(); _Load<CStarShowAnnounceInfo>(file, m_AnnounceInfoDic);

                // m_RefreshInfoList
                m_RefreshInfoList = new List<CStarShowRefreshInfo>(); _Load<CStarShowRefreshInfo>(file, m_RefreshInfoList);
                // Sorted ascending by ID right after loading; GetRefreshPriceByCount walks the
                // list assuming this order.
                SortRefreshList();

                // m_QuickFinishInfoList
                m_QuickFinishInfoList = new List<CStarShowQuickFinishInfo>(); _Load<CStarShowQuickFinishInfo>(file, m_QuickFinishInfoList);
                // Sorted ascending by ID. GetQuickFinishByDuration stops at the first row whose
                // range covers the duration, so the order matters.
                SortQuickFinishList();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses rule text line by line as key=value. Each line is trimmed of spaces and tabs, and
        /// blank lines and lines without '=' are skipped. The split is at the first '=', so a value
        /// may itself contain '='. For example, "title = a{#n}b" stores key "title" with value "a",
        /// a newline, then "b". An existing dictionary is cleared first, so a second call replaces
        /// all rules.
        /// </summary>
        public void ParseRules(MemoryStream memStream)
        {
            if (m_RuleTips != null)
                m_RuleTips.Clear();
            else
                m_RuleTips = new Dictionary<string, string>();

            // Disposing the reader at the end of the using block also closes memStream, so the
            // caller cannot reuse that stream afterwards.
            using (StreamReader reader = new StreamReader(memStream, CommonFunc.GetCharsetEncoding()))
            {
                char[] trimHead = new char[2]{' ', '\t'};
                char[] trimTail = new char[4]{' ', '\r', '\n', '\t'};

                string line = null;
                while ((line = reader.ReadLine()) != null)
                {
                    // skip blank lines
                    line = line.TrimEnd(trimTail);
                    line = line.TrimStart(trimHead);
                    if (line.Length <= 0)
                    {
                        continue;
                    }

                    // split key & value
                    int splitIndex = line.IndexOf("=");
                    if (splitIndex < 0)
                    {
                        continue;
                    }

                    string key = line.Substring(0, splitIndex);
                    key = key.TrimEnd(trimTail);
                    key = key.TrimStart(trimHead);

                    string val = line.Substring(splitIndex + 1);
                    val = val.TrimEnd(trimTail);
                    val = val.TrimStart(trimHead);

						// save
					if (!m_RuleTips.ContainsKey(key))
					{
                        // Reached only for the first line with a given key, so later duplicates
                        // are ignored; {#n} markers become real line breaks.
                        val = val.Replace("{#n}", "\n");
						m_RuleTips.Add(key, val);
					}
                }

                reader.Close();
            }
        }

        /// <summary>
        /// After this, LoadedRules is false and GetRule logs an error until ParseRules runs again.
        /// </summary>
        public void ReleaseRules()
        {
            m_RuleTips = null;
        }

        /// <summary>
        /// Returns null both when rules are not loaded, in which case it also logs an error, and
        /// when the key is absent.
        /// </summary>
        public string GetRule(string name)
        {
            string val = null;
            if (m_RuleTips == null)
            {
                Debug.LogError("CStarShowDataMgr.GetRule m_RuleTips should be loaded before use");
                return val;
            }
            if (m_RuleTips.ContainsKey(name))
            {
                val = m_RuleTips[name];
            }
            return val;
        }

        /// <summary>
        /// Agent action names go into both the full animation list and the agent action list.
        /// Greeting actions are loaded earlier in Load and go only into the full list, so
        /// AllAgentAniList holds greeting actions first. Duplicates are kept.
        /// </summary>
        private void OnActionActionInfo(CStarShowAgentActionInfo info, ushort count)
        {
            if (info != null)
            {
                if (m_AllAgentAniList != null)
                {
                    m_AllAgentAniList.Add(info.ActionName);
                }
                if (m_AgentActionList != null)
                {
                    m_AgentActionList.Add(info.ActionName);
                }
            }
        }

        private void OnActionGreetInfo(CStarShowGreetInfo info, ushort count)
        {
            if (info != null)
            {
                if (m_AllAgentAniList != null)
                {
                    m_AllAgentAniList.Add(info.Action);
                }
            }
        }

		public CStarShowLevelInfo GetLevelInfoByLevel(byte level)
		{
			CStarShowLevelInfo info = null;
			if (m_LevelInfoDic != null && m_LevelInfoDic.ContainsKey((uint)level))
			{
				info = m_LevelInfoDic[(uint)level];
			}
			return info;
		}

		public CStarShowLevelUpInfo GetLevelUpInfoByLevel(byte level)
		{
			CStarShowLevelUpInfo info = null;
			if (m_LevelUpInfoDic != null && m_LevelUpInfoDic.ContainsKey((uint)level))
			{
				info = m_LevelUpInfoDic[(uint)level];
			}
			return info;
		}

		public CStarShowAnnounceInfo GetAnnounceInfoById(ushort id)
		{
			CStarShowAnnounceInfo info = null;
			if (m_AnnounceInfoDic != null && m_AnnounceInfoDic.ContainsKey(id))
			{
				info = m_AnnounceInfoDic[id];
			}
			return info;
		}

        public CStarShowGreetInfo GetGreetInfoById(byte id)
        {
            return m_GreetInfoDic != null && m_GreetInfoDic.ContainsKey(id) ? m_GreetInfoDic[id] : null;
        }

		public string GetAnnouceTitleById(ushort id) 
		{
			string str = null;
			CStarShowAnnounceInfo info = GetAnnounceInfoById(id);
			if (info != null)
			{
				str = info.Title;
			}
			return str;
		}

		public uint[] GetAllGift()
		{
			return m_AllGiftType == null ? null : m_AllGiftType.ToArray();
		}

		public Dictionary<ItemCloth_Type, uint> GetAgentClothDicById(uint id)
		{
			if (m_AgentClothInfoDic != null && m_AgentClothInfoDic.ContainsKey(id))
			{
				CStarShowAgentClothInfo info = m_AgentClothInfoDic[id];
				if (info != null)
				{
					return info.ClothDic;
				}
			}
			return null;
		}

		public List<ItemCloth_Type> GetAgentPartListById(uint id)
		{
			Dictionary<ItemCloth_Type, uint> dic = GetAgentClothDicById(id);
			if (dic != null)
			{
				Dictionary<ItemCloth_Type, uint>.KeyCollection keyColl = dic.Keys;
				if (keyColl != null)
				{
					// A new list is built from the keys, so changing it does not affect the
					// clothes table.
					return new List<ItemCloth_Type>(keyColl);
				}
			}
			return null;
		}

		public uint GetAgentClothPart(uint id, ItemCloth_Type type)
		{
			Dictionary<ItemCloth_Type, uint> dic = GetAgentClothDicById(id);
			if (dic != null && dic.ContainsKey(type)) 
			{
				return dic[type];
			}
			return 0;
		}

		/// <summary>
		/// Returns 0 when either the level row or its entry for the announcement type is missing.
		/// </summary>
		public int GetRareRateByLevel(byte rareRateLevel, StarShowAnnType type)
		{
			CStarShowLevelInfo mInfo = GetLevelInfoByLevel(rareRateLevel); 
			if (mInfo != null)
			{
				CStarShowLevelAnnInfo levelAnnInfo = mInfo.GetAnnInfo(type);
				if (levelAnnInfo != null)
				{
					return levelAnnInfo.RareRate;
				}
			}
			return 0;
		}							

		/// <summary>
		/// Walks the ID-sorted list, taking each row's price and stopping at the first row whose ID
		/// times 60 is at least the duration. For example, rows ID 10 price 5 and ID 30 price 12
		/// with duration 900 give 12, since 900 exceeds 600 but not 1800. A duration past every row
		/// gets the last row's price, and a duration of 0 or an empty list gives 0.
		/// </summary>
		public int GetQuickFinishByDuration(uint duration)
		{
			int price = 0;
            if (duration > 0 && m_QuickFinishInfoList != null && m_QuickFinishInfoList.Count > 0)
			{
				CStarShowQuickFinishInfo info = m_QuickFinishInfoList[0];
				for (int i = 0; i < m_QuickFinishInfoList.Count; i++)
				{
					info = m_QuickFinishInfoList[i];
					if (info != null)
					{
						price = info.Price;
						if (duration <= info.ID * 60) break;
					}
				}
			}
			return price;
		}

		/// <summary>
		/// Walks the ID-sorted list, taking each row's price and stopping at the first row whose ID
		/// is greater than count. For example, rows ID 1 price 10 and ID 3 price 20 give 10 for
		/// count 0 and 20 for count 2. Count 5 also gives 20, because the last row's price stays.
		/// An empty or missing list gives 0.
		/// </summary>
		public int GetRefreshPriceByCount(ushort count)
		{
			int price = 0;
			if (m_RefreshInfoList != null) 
			{
				CStarShowRefreshInfo info = null;
				for (int i = 0; i < m_RefreshInfoList.Count; i++)
				{
					info = m_RefreshInfoList[i];
					if (info != null) 
					{
						price = info.Price;
						if (count < info.ID) break;
					}
				}
			}
			return price;
		}

        /// <summary>
        /// Finds the highest FavorLevel among the gifts that have a gift row, ignoring unknown item
        /// ids, then returns the GreedArr of the favor row whose id is that level. When no gift is
        /// known, the level stays 0 and favor row 0 is used. The result is null when itemList is
        /// null or no favor row matches.
        /// </summary>
        public List<byte> GetGreedIdBySendPresent(List<uint> itemList)
        {
            if (itemList != null)
            {
                byte level = 0;
                CStarShowGiftInfo giftInfo = null;
                for (int i = 0; i < itemList.Count; i++)
                {
                    giftInfo = GetGiftInfoById(itemList[i]);
                    if (giftInfo != null && giftInfo.FavorLevel > level)
                    {
                        level = giftInfo.FavorLevel;
                    }
                }
                CStarShowFavorInfo mInfo = GetFavorInfoById(level);
                if (mInfo != null)
                {
                    return mInfo.GreedArr;
                }
            }
            return null;
        }

        private CStarShowGiftInfo GetGiftInfoById(uint itemId)
        {
            return m_GiftInfoDic != null && m_GiftInfoDic.ContainsKey(itemId) ? m_GiftInfoDic[itemId] : null;
        }

        private CStarShowFavorInfo GetFavorInfoById(uint itemId)
        {
            return m_FavorInfoDic != null && m_FavorInfoDic.ContainsKey(itemId) ? m_FavorInfoDic[itemId] : null;
        }

        private void OnActionLevelInfo(CStarShowLevelInfo info, ushort index)
        {
            if (info != null)
            {
                byte level = info.Level;
                // Tracks the bounds across all level rows as they load, so MaxLevel and MinLevel
                // are meaningful only after Load.
                m_nMaxLevel = level > m_nMaxLevel ? level : m_nMaxLevel;
                m_nMinLevel = level < m_nMinLevel ? level : m_nMinLevel;
            }
        }

        private void OnActionGiftInfo(CStarShowGiftInfo info, ushort index)
        {
            if (m_AllGiftType != null && info != null)
            {
                // Gift ids are kept in row load order, and GetAllGift returns them as a new array.
                m_AllGiftType.Add(info.ID);
            }
        }    

		private void SortQuickFinishList()
		{
			if (m_QuickFinishInfoList != null)
			{
				m_QuickFinishInfoList.Sort(SortQuickFinishByDuration);
			}
		}

		/// <summary>
		/// Null entries sort before all others here.
		/// </summary>
		private int SortQuickFinishByDuration(CStarShowQuickFinishInfo x, CStarShowQuickFinishInfo y)
		{
			if (y == null) return 1;
			else if (x == null) return -1;
			return x.ID.CompareTo(y.ID);
		}

		private void SortRefreshList()
		{
			if (m_RefreshInfoList != null)
			{
				m_RefreshInfoList.Sort(SortRefreshByDuration);
			}
		}

		/// <summary>
		/// Unlike the quick-finish comparer, this one sorts null entries after all others.
		/// </summary>
		private int SortRefreshByDuration(CStarShowRefreshInfo x, CStarShowRefreshInfo y)
		{
			if (x == null) return 1;
			else if (y == null) return -1;
			return x.ID.CompareTo(y.ID);
		}
    }
}

/*
 * Reads the title tables from one stream in a fixed order (titles, then child titles, then tabs)
 * and keeps each in memory for lookup by ID. While titles load, a callback files each one under
 * its tab ID, and tab key 1 is then given a list of every title. Tabs are sorted by ID, and the UI
 * pages show four tabs each, which the page helpers rely on. Every lookup returns null or 0 on a
 * miss instead of throwing.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Title
{
    public class CTitleManager : StaticDataMgrBase
    {
        // 称号页签列表
        private List<CTabInfo> m_TitleTabList = new List<CTabInfo>();

        /// <summary>
        /// Tab ID to the titles in that tab. OnLoadTitleFinished fills it during Load, and Load
        /// adds key 1 afterwards.
        /// </summary>
        private Dictionary<uint, List<CTitleInfo>> m_TabTitleDic = new Dictionary<uint, List<CTitleInfo>>();
        // 称号数据
        private Dictionary<uint, CTitleInfo> m_TitleInfoDic = new Dictionary<uint, CTitleInfo>();

        /// <summary>
        /// Child title records keyed by their own ID; they are not grouped by tab.
        /// </summary>
        private Dictionary<uint, CChildTitleInfo> m_ChildTitleInfoDic = new Dictionary<uint, CChildTitleInfo>();

        /// <summary>
        /// Returns false without reading when the stream is null or not open. The three _Load calls
        /// must stay in this order because they consume consecutive tables from the same stream.
        /// The stream is closed afterwards.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            // Clears earlier data so a reload does not hit duplicate keys.
            DestroyModel();
            if (file != null && file.IsOpen())
            {
                // OnLoadTitleFinished is passed as the per-record callback, so each title is also
                // grouped by its tab ID.
                _Load(file, m_TitleInfoDic, OnLoadTitleFinished);
                _Load(file, m_ChildTitleInfoDic);
                _Load(file, m_TitleTabList);
                file.Close();
                // Sorting by ascending ID fixes the tab order that GetDefaultTabID and
                // GetPageByTabID index into.
                m_TitleTabList.Sort((a, b) => { return a.ID.CompareTo(b.ID); });

                // The list is built from the dictionary values at this point, so it holds every
                // title loaded above.
                m_TabTitleDic.Add(1, new List<CTitleInfo>(m_TitleInfoDic.Values)); 
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each page holds four tabs, so the first tab of a page is at index page*4. For example,
        /// page 2 looks at index 8; with only 6 tabs nothing is there and 0 is returned.
        /// </summary>
        public uint GetDefaultTabID(int page)
        {
            uint tabId = 0;
            int infoIndex = page * 4;
            if (m_TitleTabList != null)
            {
                if (m_TitleTabList.Count > infoIndex)
                {
                    tabId = m_TitleTabList[infoIndex].ID;
                }
            }
            return tabId;
        }

        public List<CTabInfo> TabInfoList()
        {
            return m_TitleTabList;
        }

        /// <summary>
        /// Integer division maps a tab's index to its page: index 5 gives 5/4 = 1. An unknown tab
        /// ID also gives 0, which cannot be told apart from page 0. If an ID appears twice, the
        /// last match decides.
        /// </summary>
        public int GetPageByTabID(uint tabID)
        {
            int index = 0;
            if (m_TitleTabList != null)
            {
                for (int i = 0; i < m_TitleTabList.Count;i++ )
                {
                    if (m_TitleTabList[i].ID == tabID)
                    {
                        index = i / 4;
                    }
                }
            }
            return index;
        }

        public CTitleInfo GetTitleInfoByID(uint id)
        {
            if (m_TitleInfoDic != null)
            {
                if (m_TitleInfoDic.ContainsKey(id))
                {
                    return m_TitleInfoDic[id];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, or null when the tab has no titles.
        /// </summary>
        public List<CTitleInfo> GetTitleInfoListByTabID(uint tabID)
        {
            List<CTitleInfo> titleInfoList = null;
            m_TabTitleDic.TryGetValue(tabID,out titleInfoList);
            return titleInfoList;
        }

        public CChildTitleInfo GetChildTitleInfoByID(uint id)
        {
            if (m_ChildTitleInfoDic != null)
            {
                if (m_ChildTitleInfoDic.ContainsKey(id))
                {
                    return m_ChildTitleInfoDic[id];
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a new list on every call, so callers may change it freely.
        /// </summary>
        public List<CChildTitleInfo> GetChildTitleInfoList()
        {
            List<CChildTitleInfo> titleInfoList = new List<CChildTitleInfo>(m_ChildTitleInfoDic.Values);
            return titleInfoList;
        }

        /// <summary>
        /// Returns null when no title has this ID.
        /// </summary>
        public string GetTitleNameByTitleID(uint titleID)
        {
            string titleName = null;
            CTitleInfo titleInfo = null;
            if (m_TitleInfoDic.TryGetValue(titleID, out titleInfo))
            {
                if (titleInfo != null)
                {
                    titleName = titleInfo.m_strName;
                }
            }
            return titleName;
        }

        /// <summary>
        /// Creates the tab's list on that tab's first title and appends on later ones. The index
        /// argument is not used.
        /// </summary>
        private void OnLoadTitleFinished(CTitleInfo titleInfo, ushort index)
        {
            if (titleInfo != null)
            {
                List<CTitleInfo> titleList = null;
                if (m_TabTitleDic.TryGetValue((uint)titleInfo.m_nTabID, out titleList))
                {
                    titleList.Add(titleInfo);
                }
                else
                {
                    titleList = new List<CTitleInfo>();
                    titleList.Add(titleInfo);
                    m_TabTitleDic.Add((uint)titleInfo.m_nTabID,titleList);
                }
            }
        }

        /// <summary>
        /// Clears every collection so that a repeated Load starts empty and does not hit duplicate
        /// keys.
        /// </summary>
        private void DestroyModel()
        {
            m_TitleTabList.Clear();
            m_TitleInfoDic.Clear();
            m_TabTitleDic.Clear();
            m_ChildTitleInfoDic.Clear();
        }
    }
}

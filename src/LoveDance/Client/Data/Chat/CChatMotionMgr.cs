/*
 * Holds the chat emoticon, emoticon group, chat skin and chat color tables, all read from one
 * stream, and answers lookups on them by short id. Load fills the four dictionaries in stream
 * order and then calls HandleEmoticon. HandleEmoticon sorts the emoticons into one flat list and
 * pads it with null slots so that each group starts on a new 16-slot page, recording the first
 * page of each group. GetGroupIdByPage and GetPageByGroupId read that page map, so they return -1
 * or 0 until a Load has succeeded. The full group list and the per-channel skin lists are built on
 * first access and then kept.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// 聊天动漫管理
    /// </summary>
    public class CChatMotionMgr : StaticDataMgrBase
    {
        /// <summary>
        /// Emoticon rows by id. AllEmoticonList, IsEmoticon and the emoticon-to-group lookups all
        /// read from this table.
        /// </summary>
        private Dictionary<short, CChatEmoticonInfo> m_EmoticonDic;
        /// <summary>
        /// Group rows by id. Each group carries the atlas name and emoticon type shared by its
        /// emoticons.
        /// </summary>
        private Dictionary<short, CChatEmoticonGroupInfo> m_EmoticonGroupDic;
        /// <summary>
        /// Skin and color rows by id. Load fills both, and they are read only through the lookup
        /// methods.
        /// </summary>
        private Dictionary<short, CChatSkinInfo> m_SkinDic;
        private Dictionary<short, CChatColorInfo> m_ColorDic;

        /// <summary>
        /// Emoticons sorted by group and then by key, with null entries that pad each group up to a
        /// multiple of 16 slots. HandleEmoticon builds it.
        /// </summary>
        private List<CChatEmoticonInfo> m_AllEmoticonList;
        /// <summary>
        /// Filled on the first AllGroupList read and kept after that.
        /// </summary>
        private List<CChatEmoticonGroupInfo> m_AllGroupList;
        /// <summary>
        /// Skins grouped by their Channel, filled on the first GetSkinListByChannel call.
        /// </summary>
        private Dictionary<ChatChannel, List<CChatSkinInfo>> m_ChannelSkinDic;

        /// <summary>
        /// Group ids in the order their pages appear. The order is ascending because the emoticon
        /// list is sorted by group id.
        /// </summary>
        private List<short> m_GroupIdList;
        /// <summary>
        /// Maps a group id to the zero-based page that holds the group's first emoticon.
        /// </summary>
        private Dictionary<short, int> m_PageIndexDic;

        public CChatMotionMgr()
        {
        }

        /// <summary>
        /// Null before a successful Load. Callers get the list itself with its null slots; a null
        /// entry is an empty cell at the end of a group's last page.
        /// </summary>
        public List<CChatEmoticonInfo> AllEmoticonList
        {
            get { return m_AllEmoticonList; }
        }

        public List<CChatEmoticonGroupInfo> AllGroupList
        {
            // The values are copied out of the dictionary once, so the order is the dictionary's
            // enumeration order rather than id order. Returns null when no groups are loaded.
            get
            { 

                if (m_AllGroupList == null && m_EmoticonGroupDic != null)
                {
                    m_AllGroupList = new List<CChatEmoticonGroupInfo>(m_EmoticonGroupDic.Values);
                }
                return m_AllGroupList;
            }
        }

        /// <summary>
        /// The four tables must be read in this order because they sit one after another in the
        /// stream. When the stream is null or not open, Load returns false without touching any
        /// field. Otherwise it replaces all four dictionaries and rebuilds the emoticon pages.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null && file.IsOpen())
            {
                m_EmoticonDic = new Dictionary<short, CChatEmoticonInfo>();
                _Load<short, CChatEmoticonInfo>(file, m_EmoticonDic);

                m_EmoticonGroupDic = new Dictionary<short, CChatEmoticonGroupInfo>();
                _Load<short, CChatEmoticonGroupInfo>(file, m_EmoticonGroupDic);

                m_SkinDic = new Dictionary<short, CChatSkinInfo>();
                _Load<short, CChatSkinInfo>(file, m_SkinDic);

                m_ColorDic = new Dictionary<short, CChatColorInfo>();
                _Load<short, CChatColorInfo>(file, m_ColorDic);

                // Relies on m_EmoticonDic being set just above, because HandleEmoticon copies its
                // values without a null check.
                HandleEmoticon();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取当前页的组Id
        /// </summary>
        /// <param name="pageId">分页Id</param>
        public short GetGroupIdByPage(int pageId)
        {
            // Walks the groups in page order and keeps the last group whose first page is not
            // after pageId. Example: groups 5, 8 and 9 start on pages 0, 1 and 3. For pageId 2 the
            // loop keeps 5, then 8, then stops at 9 because 2 < 3, and returns 8. A page past the
            // last start returns the last group; a negative page, or a call before Load, returns
            // -1.
            short groupId = -1;
            if (m_GroupIdList != null && m_PageIndexDic != null)
            {
                for (int i = 0; i < m_GroupIdList.Count; i++)
                {
                    if (m_PageIndexDic.ContainsKey(m_GroupIdList[i]) && pageId < m_PageIndexDic[m_GroupIdList[i]])
                    {
                        break;
                    }
                    groupId = m_GroupIdList[i];
                }
            }
            return groupId;
        }


        /// <summary>
        /// 根据组Id获取页码
        /// </summary>
        /// <param name="groupId">组Id</param>
        public int GetPageByGroupId(short groupId)
        {
            // An unknown group gives 0, which is also the first group's page, so the result alone
            // cannot tell the two cases apart.
            if (m_PageIndexDic != null && m_PageIndexDic.ContainsKey(groupId))
            {
                return m_PageIndexDic[groupId];
            }
            return 0;
        }

        public List<CChatSkinInfo> GetSkinListByChannel(ChatChannel channel)
        {
            // Built once: each non-null skin is appended to the list for its Channel, in the skin
            // dictionary's enumeration order.
            if(m_ChannelSkinDic == null && m_SkinDic != null)
            {
                m_ChannelSkinDic = new Dictionary<ChatChannel, List<CChatSkinInfo>>();
                ChatChannel tempChannel = ChatChannel.None;
                foreach(var skinInfo in m_SkinDic.Values)
                {
                    if(skinInfo != null)
                    {
                        tempChannel = skinInfo.Channel;
                        if(!m_ChannelSkinDic.ContainsKey(tempChannel))
                        {
                            m_ChannelSkinDic.Add(tempChannel, new List<CChatSkinInfo>());
                        }

                        m_ChannelSkinDic[tempChannel].Add(skinInfo);
                    }
                }
            }

            // Returns the cached list itself, so any change a caller makes to it shows up in later
            // calls. A channel with no skins gives null, not an empty list.
            if(m_ChannelSkinDic != null && m_ChannelSkinDic.ContainsKey(channel))
            {
                return m_ChannelSkinDic[channel];
            }
            return null;
        }

        public ChatChannel GetSkinChannel(short id)
        {
            // An id with no skin row falls back to ChatChannel.System.
            return GetSkinChannel(id, ChatChannel.System);
        }

        public CChatEmoticonGroupInfo GetGroupInfoById(short id)
        {
            if(m_EmoticonGroupDic != null && m_EmoticonGroupDic.ContainsKey(id))
            {
                return m_EmoticonGroupDic[id];
            }
            return null;
        }

        public CChatSkinInfo GetSkinInfoById(short id)
        {
            if (m_SkinDic != null && m_SkinDic.ContainsKey(id))
            {
                return m_SkinDic[id];
            }
            return null;
        }

        public Color GetColorById(short id, Color defaultColor)
        {
            // Id 0 always maps to Color.clear, even if the table has a row 0. An unknown id or a
            // null row gives defaultColor.
            if (id == 0)
            {
                return Color.clear;
            }

            if (m_ColorDic != null && m_ColorDic.ContainsKey(id))
            {
                var colorInfo = m_ColorDic[id];
                if (colorInfo != null)
                {
                    return colorInfo.ARGBColor;
                }
            }

            return defaultColor;
        }

        public ChatEmoticonType GetEmoticonType(short id)
        {
            // Finds the emoticon, then its group, and returns the group's type. Returns None when
            // either the emoticon or its group is missing.
            var emotionInfo = GetEmoticonById(id);
            if(emotionInfo != null)
            {
                var groupInfo = GetGroupInfoById(emotionInfo.GroupId);
                if(groupInfo != null)
                {
                    return groupInfo.EmoticonType;
                }
            }

            return ChatEmoticonType.None;
        }

        public string GetAtlasNameByEmoticonId(short id)
        {
            // Uses the same two-step lookup as GetEmoticonType and returns the group's atlas name,
            // or null.
            var emotionInfo = GetEmoticonById(id);
            if(emotionInfo != null)
            {
                var groupInfo = GetGroupInfoById(emotionInfo.GroupId);
                if(groupInfo != null)
                {
                    return groupInfo.Atlas;
                }
            }
            return null;
        }

        public CChatEmoticonInfo GetEmoticonById(short id)
        {
            if (m_EmoticonDic != null && m_EmoticonDic.ContainsKey(id))
            {
                return m_EmoticonDic[id];
            }
            return null;
        }

        public List<string> GetEmoticonAtlases()
        {
            // Creates a new list on every call. It holds each non-empty atlas name once, in the
            // order first met while enumerating the groups.
            List<string> atlasList = new List<string>();
            if (m_EmoticonGroupDic != null)
            {
                string atlasName = null;
                foreach (var groupInfo in m_EmoticonGroupDic.Values)
                {
                    if (groupInfo != null)
                    {
                        atlasName = groupInfo.Atlas;
                        if (!string.IsNullOrEmpty(atlasName) && !atlasList.Contains(atlasName))
                        {
                            atlasList.Add(atlasName);
                        }
                    }
                }
            }
            return atlasList;
        }

        public bool IsEmoticon(short id)
        {
            return m_EmoticonDic != null && m_EmoticonDic.ContainsKey(id);
        }

        /// <summary>
        /// Comparison for List.Sort. Null entries go after all others, and the rest are ordered by
        /// GroupId and then by Key within a group. This keeps each group contiguous, which
        /// HandleEmoticon relies on.
        /// </summary>
        private int SortAllEmotion(CChatEmoticonInfo x, CChatEmoticonInfo y)
        {
            if (x == null || y == null)
            {
                if (x == null && y == null)
                {
                    return 0;
                }
                else if (x == null)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }

            if (x.GroupId != y.GroupId)
            {
                return x.GroupId.CompareTo(y.GroupId);
            }
            else
            {
                return x.Key.CompareTo(y.Key);
            }
        }

        /// <summary>
        /// Returns defaultChannel when the id has no skin row.
        /// </summary>
        private ChatChannel GetSkinChannel(short id, ChatChannel defaultChannel)
        {
            CChatSkinInfo info = GetSkinInfoById(id);
            if (info != null)
            {
                return info.Channel;
            }
            return defaultChannel;
        }

        /// <summary>
        /// Lays out every emoticon in 16-slot pages. While walking the sorted list, a new group
        /// that arrives on a slot that is not a multiple of 16 gets a null inserted in front of it.
        /// The same emoticon is then checked again on the next slot until it lands on a page start.
        /// Example: group 1 fills slots 0 to 4, so group 2 first meets slot 5. Eleven nulls fill
        /// slots 5 to 15, and group 2 starts on slot 16, which is page 1.
        /// </summary>
        private void HandleEmoticon()
        {
            m_AllEmoticonList = new List<CChatEmoticonInfo>(m_EmoticonDic.Values);
            m_PageIndexDic = new Dictionary<short, int>();
            m_GroupIdList = new List<short>();

            m_AllEmoticonList.Sort(SortAllEmotion);

            // short.MinValue stands for "no group yet", so the first non-null emoticon opens a
            // group unless its own GroupId is short.MinValue.
            short groupId = short.MinValue;
            CChatEmoticonInfo info = null;
            int index = 0;
            int pageId = 0;
            // The loop bound is re-read on every pass, so inserted nulls extend the loop. index
            // always equals i here.
            for (int i = 0; i < m_AllEmoticonList.Count; i++)
            {
                info = m_AllEmoticonList[i];
                // Null rows, which the sort put last, skip the group check but still use up a
                // slot.
                if (info != null && info.GroupId != groupId)
                {
                    if (index % 16 == 0)
                    {
                        groupId = info.GroupId;
                        // The page number is exact because index is a multiple of 16 at this
                        // point.
                        pageId = index / 16;
                        if (!m_PageIndexDic.ContainsKey(groupId))
                        {
                            m_PageIndexDic.Add(groupId, pageId);
                            m_GroupIdList.Add(groupId);
                        }
                        else
                        {
                            // The sort keeps each group contiguous, so a group id seen here a
                            // second time is only logged and is not added again.
                            Debug.LogError("CChatMotionMgr.HandleEmoticon m_PageIndexDic ContainsKey groupId:" + groupId);
                        }
                    }
                    else
                    {
                        // Padding slot: the current emoticon moves to i + 1 and is examined again
                        // on the next pass.
                        m_AllEmoticonList.Insert(i, null);
                    }
                }
                index++;
            }
        }

    }
}

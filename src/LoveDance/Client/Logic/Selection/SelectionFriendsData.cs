/*
 * Keeps the friend ranking shown in the selection UI, keyed by rank, and the role ID lists of
 * friends already praised and presented to, which SelectionLogic replaces from the server reply.
 * Serialize rebuilds the rank table from a list, lookups and the two membership checks read it,
 * and ClearDatas empties the rank table while leaving the two lists untouched.
 */
using LoveDance.Client.Network.Selection;
using System.Collections.Generic;

namespace LoveDance.Client.Logic.Selection
{
    public class SelectionFriendsData
    {
        //界面用
        private static Dictionary<ushort, SelectionRankingInfo> s_SelectionFriendsInfoDic = new Dictionary<ushort, SelectionRankingInfo>();//KEY：名次，VALUE：玩家信息
        /// <summary>
        /// Replaced wholesale by SelectionLogic with the list from the server message, which is why
        /// the checks below guard against null.
        /// </summary>
        public static List<uint> m_PraiseFriendList = new List<uint>();
        public static List<uint> m_PresentFriendList = new List<uint>();

        /// <summary>
        /// Clears first, so the table holds only the given list; for a repeated rank the later
        /// entry overwrites the earlier one.
        /// </summary>
        public static void Serialize(List<SelectionRankingInfo> infos)
        {
            s_SelectionFriendsInfoDic.Clear();
            int count = infos.Count;
            SelectionRankingInfo info = null;
            for (int i = 0; i < count; i++)
            {
                info = infos[i];
                if (!s_SelectionFriendsInfoDic.ContainsKey(info.Rank))
                {
                    s_SelectionFriendsInfoDic.Add(info.Rank, info);
                }
                else
                {
                    s_SelectionFriendsInfoDic[info.Rank] = info;
                }
            }
        }

        public static SelectionRankingInfo GetRankingDataInfo(ushort level)
        {
            SelectionRankingInfo info = null;
            // An unknown rank yields null.
            s_SelectionFriendsInfoDic.TryGetValue(level, out info);
            return info;
        }

        /// <summary>
        /// True only when the role ID is in the praised list; a null list counts as not praised.
        /// </summary>
        public static bool IsPraised(uint roleId)
        {
            bool ret = false;
            if (m_PraiseFriendList != null)
            {
                if (m_PraiseFriendList.Contains(roleId))
                {
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// Same check against the presented list.
        /// </summary>
        public static bool IsPresented(uint roleId)
        {
            bool ret = false;
            if (m_PresentFriendList != null)
            {
                if (m_PresentFriendList.Contains(roleId))
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Only the rank table is cleared; the praised and presented lists are kept.
        /// </summary>
        public static void ClearDatas()
        {
            s_SelectionFriendsInfoDic.Clear();
        }

    }
}

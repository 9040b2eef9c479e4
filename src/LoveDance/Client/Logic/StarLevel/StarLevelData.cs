using System.Collections.Generic;
using LoveDance.Client.Network.StarLevel;

namespace LoveDance.Client.Logic.StarLevel
{
    /// <summary>
    /// The star level and fusion count of each item, as the server sent them, by item id.
    /// </summary>
    public class StarLevelData
    {
        private static Dictionary<uint, ItemStarLevelInfo> s_StarLevelInfos = new Dictionary<uint, ItemStarLevelInfo>();

        /// <summary>
        /// The server's full list replaces what was kept.
        /// </summary>
        public static void SaveStarLevelInfos(List<ItemStarLevelInfo> infos)
        {
            s_StarLevelInfos.Clear();
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i] != null)
                {
                    s_StarLevelInfos[infos[i].m_ItemID] = infos[i];
                }
            }
        }

        /// <summary>
        /// Null for an item the server has sent no star data for.
        /// </summary>
        public static ItemStarLevelInfo GetStarLevelInfoByID(uint itemID)
        {
            ItemStarLevelInfo info = null;
            s_StarLevelInfos.TryGetValue(itemID, out info);
            return info;
        }

        /// <summary>
        /// The record of the item, made when the item has none yet.
        /// </summary>
        public static ItemStarLevelInfo GetOrAddStarLevelInfo(uint itemID)
        {
            ItemStarLevelInfo info = GetStarLevelInfoByID(itemID);
            if (info == null)
            {
                info = new ItemStarLevelInfo();
                info.m_ItemID = itemID;
                s_StarLevelInfos[itemID] = info;
            }
            return info;
        }
    }
}

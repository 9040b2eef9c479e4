using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// The effect tables (StaticData.EffectInfoMgr): the wedding scene effects, a ushort row count
    /// then per row the bless value (uint) and the effect name (string), in rising bless value; then
    /// the horns, a ushort row count then per row the horn type (byte) and its effect (string); then
    /// the room badges (CRoomBadgeInfo) and the VIP room styles (CVIPRoomStyleInfo), each a ushort
    /// row count then its rows.
    /// </summary>
    public class CEffectInfoMgr : StaticDataMgrBase
    {
        private List<CWeddingSceneEffectInfo> m_WeddingSceneEffects = new List<CWeddingSceneEffectInfo>();
        private Dictionary<byte, ChatHornInfo> m_ChatHorns = new Dictionary<byte, ChatHornInfo>();
        private Dictionary<byte, CRoomBadgeInfo> m_RoomBadges = new Dictionary<byte, CRoomBadgeInfo>();
        private Dictionary<int, CVIPRoomStyleInfo> m_RoomVIPStyles = new Dictionary<int, CVIPRoomStyleInfo>();

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_WeddingSceneEffects.Clear();
            _Load(file, m_WeddingSceneEffects);
            m_ChatHorns.Clear();
            _Load(file, m_ChatHorns);
            m_RoomBadges.Clear();
            _Load(file, m_RoomBadges);
            m_RoomVIPStyles.Clear();
            _Load(file, m_RoomVIPStyles);
            return true;
        }

        /// <summary>
        /// The effect of the highest bless value the room has reached; null below the first.
        /// </summary>
        public CWeddingSceneEffectInfo GetWeddingSceneEffectInfoByBlessValue(uint blessValue)
        {
            CWeddingSceneEffectInfo result = null;
            for (int i = 0; i < m_WeddingSceneEffects.Count; i++)
            {
                CWeddingSceneEffectInfo info = m_WeddingSceneEffects[i];
                if (info.m_BlessValue <= blessValue && (result == null || info.m_BlessValue > result.m_BlessValue))
                {
                    result = info;
                }
            }
            return result;
        }

        /// <summary>The horn of a horn type; null when the table has none.</summary>
        public ChatHornInfo GetChatHornInfoByType(byte hornType)
        {
            ChatHornInfo info = null;
            m_ChatHorns.TryGetValue(hornType, out info);
            return info;
        }

        /// <summary>The look of a room badge (a room's colour); null when the table has none.</summary>
        public CRoomBadgeInfo GetRoomBadgeInfoByID(byte badgeID)
        {
            CRoomBadgeInfo info = null;
            m_RoomBadges.TryGetValue(badgeID, out info);
            return info;
        }

        /// <summary>The room card style of a VIP rank; null when the table has none.</summary>
        public CVIPRoomStyleInfo GetRoomVIPStyleByLevel(int vipRank)
        {
            CVIPRoomStyleInfo info = null;
            m_RoomVIPStyles.TryGetValue(vipRank, out info);
            return info;
        }
    }
}

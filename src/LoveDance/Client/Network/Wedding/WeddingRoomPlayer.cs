using LoveDance.Client.Common;
using LoveDance.Client.Network.Room;
using UnityEngine;

namespace LoveDance.Client.Network.Wedding
{
    /// <summary>
    /// 婚礼房间中的一位宾客（新郎、新娘、司仪或普通宾客）
    /// </summary>
    public class WeddingRoomPlayer : RoomPlayerInfo
    {
        /// <summary>
        /// 在婚礼中的身份（EPlayerType）
        /// </summary>
        public byte m_PlayerType;
        public uint m_CoupleId;
        public uint m_nSmallRoleId;
        public uint m_GroupId;

        /// <summary>
        /// 场景中代表这位宾客的角色
        /// </summary>
        public MonoBehaviour m_Player;

        public BriefAttr GetBriefAttr()
        {
            BriefAttr outAttr = new BriefAttr();
            outAttr.m_nRoleID = m_RoleId;
            outAttr.m_strRoleName = m_RoleName;
            outAttr.m_bIsBoy = m_RoleSex == 1;
            outAttr.m_nSkinColor = m_RoleSkin;
            outAttr.m_strDanceGroup = m_DanceGroupName;
            outAttr.m_nDanceGroupPos = m_DanceGroupPos;
            outAttr.m_nBadgeId = (byte)m_DanceGroupBadgeId;
            outAttr.m_nEffectId = (byte)m_DanceGroupEffectId;
            outAttr.m_bIsVIP = m_IsVIP;
            outAttr.m_nVIPLevel = m_VIPLevel;
            outAttr.m_nTransformId = m_nTransformId;
            outAttr.m_nSkinCandyColor = m_nSkinCandyColor;
            // 只有坐骑的主人显示坐骑，乘客只记座位
            outAttr.m_nVehicleID = m_nCurVehicleOwnerID == m_RoleId ? m_nCurVehicleID : 0;
            outAttr.m_nVehiclePos = m_nCurVehiclePos;
            for (int i = 0; i < m_listMedalInfo.Count; i++)
            {
                byte medalType = (byte)m_listMedalInfo[i].m_nType;
                if (!outAttr.m_dicMedals.ContainsKey(medalType))
                {
                    outAttr.m_dicMedals.Add(medalType, m_listMedalInfo[i].m_strIcon);
                }
            }
            return outAttr;
        }
    }
}

/*
 * A mutable holder for the couple data of one player in a scene, all stored as uint ids and set by
 * the constructor in argument order.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 场景中一个玩家的情侣相关数据：所在的情侣组、小号、情侣和所乘坐骑的主人
    /// </summary>
    public class SimpleCoupleData
    {
        public uint m_RoleId;
        public uint m_GroupId;
        public uint m_SmallId;
        public uint m_CoupleId;
        public uint m_nCurVehicleOwnerID;

        public SimpleCoupleData(uint roleId, uint groupId, uint smallId, uint coupleId, uint vehicleOwnerId)
        {
            m_RoleId = roleId;
            m_GroupId = groupId;
            m_SmallId = smallId;
            m_CoupleId = coupleId;
            // vehicleOwnerId is stored in m_nCurVehicleOwnerID, which records the owner of the
            // vehicle the player is riding.
            m_nCurVehicleOwnerID = vehicleOwnerId;
        }
    }
}

/*
 * Plain record of a room exit: quit type, kicked role ID and destination.
 */
namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// 离开房间的原因、踢人者和离开后去哪里
    /// </summary>
    public class RoomQuitInfo
    {
        public byte m_nQuitType;
        public uint m_nRoleIDKicked;
        public byte m_nQuitTo;
    }
}

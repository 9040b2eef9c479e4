/*
 * Plain data for one couple-cloth group: the two role IDs, a group ID, a small ID, and the action
 * and effect names for the pair.
 */
namespace LoveDance.Client.Logic.CoupleCloth
{
    /// <summary>
    /// 一组正在做情侣装动作的两个玩家，以及两人各自的动作和特效
    /// </summary>
    public class SimpleCoupleInfo
    {
        public uint m_SmallId;
        public uint m_GroupId;
        public uint m_FirstPlayerID;
        public uint m_SecondPlayerID;

        /// <summary>
        /// The names start null and are filled in after construction.
        /// </summary>
        public string FirstActionName = null;
        public string SecondActionName = null;
        public string EffectName = null;

        /// <summary>
        /// 第一个玩家是roleId，第二个是他的情侣coupleId
        /// </summary>
        public SimpleCoupleInfo(uint smallId, uint coupleId, uint roleId, uint groupId)
        {
            m_SmallId = smallId;
            m_SecondPlayerID = coupleId;
            m_FirstPlayerID = roleId;
            m_GroupId = groupId;
        }
    }
}

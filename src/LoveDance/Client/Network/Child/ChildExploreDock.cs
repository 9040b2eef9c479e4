using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// One exploration dock. Wire order: task id, state, a ushort count of child ids, the
    /// remaining time, the child experience on completion, then a ushort count of reward items.
    /// </summary>
    public class ChildExploreDock
    {
        public ushort m_TaskID;
        public ChildExploreState m_State;
        public List<uint> m_ChildIDList = new List<uint>();
        public uint m_EndTime;
        public uint m_CompleteChildExp;
        public List<RewardItemElem> m_CompleteRewardList = new List<RewardItemElem>();

        public void DoDecode(NetReadBuffer DataIn)
        {
            m_TaskID = DataIn.GetUShort();
            m_State = (ChildExploreState)DataIn.GetByte();
            m_ChildIDList = DataIn.GetList(NetReadBuffer.GetUInt);
            m_EndTime = DataIn.GetUInt();
            m_CompleteChildExp = DataIn.GetUInt();
            m_CompleteRewardList = DataIn.GetList<RewardItemElem>();
        }
    }
}

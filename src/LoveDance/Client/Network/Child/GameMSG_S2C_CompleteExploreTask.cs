/*
 * Server notice that an exploration task has finished: the task ID, a ushort count of rewards,
 * each decoded by RewardItemElem.doDecode from the same buffer, and then the child experience as a
 * uint.
 */
using System.Collections.Generic;
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_CompleteExploreTask : GameMsgBase
    {
        public ushort m_nTaskID;
        public List<RewardItemElem> m_RewardList;
        public uint m_ChildExp;

        public GameMSG_S2C_CompleteExploreTask()
            : base(GameMsgType.MSG_S2C_CompleteExploreTask)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_nTaskID = DataIn.GetUShort();
            // A fresh list is built on every decode, so a reused message never keeps rewards from
            // an earlier packet; a count of 0 leaves the list empty.
            m_RewardList = new List<RewardItemElem>();
            ushort nCount = DataIn.GetUShort();
            for(int i=0; i<nCount; ++i)
            {
                RewardItemElem rewardItem = new RewardItemElem();
                rewardItem.doDecode(DataIn);
                m_RewardList.Add(rewardItem);
            }
            m_ChildExp = DataIn.GetUInt();
            return true;
        }

    }
}

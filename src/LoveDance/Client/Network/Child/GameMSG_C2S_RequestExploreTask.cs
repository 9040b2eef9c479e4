/*
 * Client request to start an exploration task: the task ID, a ushort count, then that many child
 * IDs as uints; the loop runs to the cast count, so the count and the IDs written always agree.
 */
using System.Collections.Generic;
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_C2S_RequestExploreTask : GameMsgBase
    {
        public ushort m_nTaskID;
        public List<uint> m_ChildIDList = new List<uint>();

        public GameMSG_C2S_RequestExploreTask()
            : base(GameMsgType.MSG_C2S_RequestExploreTask)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nTaskID);
            ushort nCount = (ushort)m_ChildIDList.Count;
            DataOut.PutUShort(nCount);
            for(int i = 0; i < nCount; ++i)
            {
                DataOut.PutUInt(m_ChildIDList[i]);
            }
            return true;
        }
    }
}

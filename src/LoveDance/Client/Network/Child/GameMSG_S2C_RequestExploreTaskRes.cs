/*
 * Server reply to starting an exploration task: an error byte, the task ID, the end time as a
 * uint, then a ushort count and that many child IDs, the same ID layout the client request sends.
 */
using System.Collections.Generic;
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_RequestExploreTaskRes : GameMsgBase
    {
        public byte m_ErrorType;
        public ushort m_nTaskID;
        public uint m_EndTime;
        public List<uint> m_ChildIDList;

        public GameMSG_S2C_RequestExploreTaskRes()
            : base(GameMsgType.MSG_S2C_RequestExploreTaskRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            } 
            
            m_ErrorType = DataIn.GetByte();
            m_nTaskID = DataIn.GetUShort();
            m_EndTime = DataIn.GetUInt();
            // The list is rebuilt on each decode; with a count of 0 the reply carries no children
            // and the list stays empty but non-null.
            m_ChildIDList = new List<uint>();
            ushort nCount = DataIn.GetUShort();
            for(int i=0; i<nCount; ++i)
            {
                uint nChildID = DataIn.GetUInt(); 
                m_ChildIDList.Add(nChildID);
            }
            return true;
        }
    }
}

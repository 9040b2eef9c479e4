/*
 * Client request to rename a child: the child ID as a uint, the name via PutString, then whatever
 * the base doEncode adds; the base result becomes the return value.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_ChangeChildName : GameMsgBase
    {
        public uint m_ChildID;

        public string m_strChildName;

        public GameMsg_C2S_ChangeChildName()
            : base(GameMsgType.MSG_C2S_ChangeChildName)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ChildID);
            DataOut.PutString(m_strChildName);
            return base.doEncode(DataOut);
        }
    }
}

/*
 * Decodes a pushed function list: a leading bool, then a ushort count followed by that many
 * PushFunctionInfo entries, each decoded in turn from the same buffer.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MiShu
{
    public class GameMsg_S2C_PushFunction : GameMsgBase
    {
        public bool m_IsNewProtect;
        public List<PushFunctionInfo> m_PushFuncList;

        public GameMsg_S2C_PushFunction()
            : base(GameMsgType.MSG_S2C_PushFunction)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_IsNewProtect = DataIn.GetBool();

            // A new list is made on every decode, so decoding again replaces the entries rather
            // than appending to them.
            m_PushFuncList = new List<PushFunctionInfo>();
            PushFunctionInfo pInfo = null;

            ushort nCount = DataIn.GetUShort();
            for (int i = 0; i < nCount; ++i)
            {
                pInfo = new PushFunctionInfo();
                pInfo.doDecode(DataIn);
                m_PushFuncList.Add(pInfo);
            }

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PushFunction();
        }
    }
}

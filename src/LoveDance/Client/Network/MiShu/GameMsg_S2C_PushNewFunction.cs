/*
 * Decodes a new-function push: a ushort count, that many PushFunctionInfo entries, then a
 * description string. The string comes after the entries, so each entry must consume exactly its
 * own bytes for the description to be read from the right place.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MiShu
{
    public class GameMsg_S2C_PushNewFunction : GameMsgBase
    {
        public List<PushFunctionInfo> m_PushFuncList;
        public string m_PushDescribe;

        public GameMsg_S2C_PushNewFunction()
            : base(GameMsgType.MSG_S2C_PushNewFunction)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PushFuncList = new List<PushFunctionInfo>();
            PushFunctionInfo pInfo = null;

            ushort nCount = DataIn.GetUShort();
            for (int i = 0; i < nCount; ++i)
            {
                pInfo = new PushFunctionInfo();
                pInfo.doDecode(DataIn);
                m_PushFuncList.Add(pInfo);
            }

            m_PushDescribe = DataIn.GetPerfixString();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PushNewFunction();
        }
    }
}

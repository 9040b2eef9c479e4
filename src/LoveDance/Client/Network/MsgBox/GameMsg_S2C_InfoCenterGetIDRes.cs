/*
 * Decodes the reply to an id request: an error byte, then, unless the error is 1, a ushort count
 * and that many InfoCenterTranFull entries added to m_listInfos.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MsgBox
{
    /// <summary>
    /// 服务器发送请求的列表中，没有找到的部分，找不到的则为已经从服务器那里删除掉了
    /// </summary>
    public class GameMsg_S2C_InfoCenterGetIDRes : GameMsgBase
    {
        public byte m_nError;  //0 OK 1 DBError
        public List<InfoCenterTranFull> m_listInfos = new List<InfoCenterTranFull>();

        public GameMsg_S2C_InfoCenterGetIDRes()
            : base(GameMsgType.Msg_S2C_InfoCenterGetIDRes)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetByte();
            // Only the value 1 stops decoding early and leaves the list empty; any other error
            // value still reads a count and entries.
            if (m_nError == 1)
            {
                return true;
            }
            ushort nCount = DataIn.GetUShort();
            for (int index = 0; index < nCount; ++index)
            {
                InfoCenterTranFull info = new InfoCenterTranFull();
                info.doDecode(DataIn);
                m_listInfos.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_InfoCenterGetIDRes();
        }
    }
}

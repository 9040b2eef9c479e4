/*
 * Builds the mark-as-read request: the id count is written as a ushort, then each id as a uint, so
 * a list holding only 0 goes out as count 1 followed by 0.
 */
using System;
using System.Collections.Generic;

namespace LoveDance.Client.Network.MsgBox
{
    /// <summary>
    /// 客户端发送请求将该列表中的ID设置为已读，  如果ID 为 0 则为全部
    /// </summary>
    public class GameMsg_C2S_InfoCenterMarkReaded : GameMsgBase
    {
        public List<uint> m_listIDs = new List<uint>();

        public GameMsg_C2S_InfoCenterMarkReaded()
            : base(GameMsgType.Msg_C2S_InfoCenterMarkReaded)
        {

        }
        
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort((ushort)m_listIDs.Count);
            for (int index = 0; index < m_listIDs.Count; ++index)
            {
                DataOut.PutUInt(m_listIDs[index]);
            }
            return true;
        }
    }
}

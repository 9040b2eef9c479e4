/*
 * Builds a request for messages by id: doEncode writes the id count as a ushort, then each id as a
 * uint, so ids 4, 6 and 9 go out as count 3 followed by 4, 6, 9.
 */
using System;
using System.Collections.Generic;

namespace LoveDance.Client.Network.MsgBox
{
    /// <summary>
    /// 客户端发送请求该 ID 的消息列表， 如果服务器没有推送
    /// </summary>
    public class GameMsg_C2S_InfoCenterGetIDRes : GameMsgBase
    {
        public List<uint> m_listIDs = new List<uint>();

        public GameMsg_C2S_InfoCenterGetIDRes()
            : base(GameMsgType.Msg_C2S_InfoCenterGetIDRes)
        {

        }
        
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort((ushort)m_listIDs.Count);
            for(int index=0;index<m_listIDs.Count;++index)
	        {
                DataOut.PutUInt(m_listIDs[index]);
	        }
            return true;
        }
    }
}

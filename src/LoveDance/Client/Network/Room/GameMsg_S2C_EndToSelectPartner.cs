/*
 * Decodes a server message that holds a list of heartbeat team records. It reads a 16-bit count,
 * then that many HeartBeatTeamInfo entries, and each entry decodes itself from the same buffer in
 * order.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Room
{
    public class GameMsg_S2C_EndToSelectPartner : GameMsgBase
    {
		public List<HeartBeatTeamInfo> m_HBTeamInfo = new List<HeartBeatTeamInfo>();

        public GameMsg_S2C_EndToSelectPartner()
            : base(GameMsgType.MSG_S2C_EndToSelectPartner)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // A count of 0 leaves m_HBTeamInfo empty and the method still returns true.
            ushort nGroupCount = DataIn.GetUShort();
			for (int i = 0; i < nGroupCount; i++) 
			{
				HeartBeatTeamInfo heartBeatTeamInfo = new HeartBeatTeamInfo();
				heartBeatTeamInfo.doDecode(DataIn);
				m_HBTeamInfo.Add(heartBeatTeamInfo);
			}
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EndToSelectPartner();
        }
    }
}

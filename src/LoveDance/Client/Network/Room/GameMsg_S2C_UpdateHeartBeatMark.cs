/*
 * Decodes a server update of heartbeat marks: a 16-bit count, then that many HeartBeatMarkInfo
 * records read one after another from the buffer. The constructor tags the message with the
 * MSG_S2C_UpdateSweetValue type.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Room
{
    public class GameMsg_S2C_UpdateHeartBeatMark : GameMsgBase
    {
        public List<HeartBeatMarkInfo>	m_HeartBeatMarkInfo = new List<HeartBeatMarkInfo>();

        public GameMsg_S2C_UpdateHeartBeatMark()
            :base(GameMsgType.MSG_S2C_UpdateSweetValue)
        {}

        public override bool doDecode(NetReadBuffer DataIn)
        {
			// Despite its name, this value is the number of records that follow.
			ushort time = DataIn.GetUShort();
			for (int i = 0; i < (int)time; i++)
			{
				HeartBeatMarkInfo benchInfo = new HeartBeatMarkInfo();
				benchInfo.doDecode(DataIn);
				this.m_HeartBeatMarkInfo.Add(benchInfo);
			}
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateHeartBeatMark();
        }
    }
}

/*
 * Decodes a room reward message: a 16-bit count, then that many RewardItemElem records, each read
 * from the buffer in sequence and appended to m_RewardList.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Room
{
    public class GameMsg_S2C_RoomReward : GameMsgBase
    {
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();

        public GameMsg_S2C_RoomReward()
            : base(GameMsgType.MSG_S2C_RoomReward)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort listSize = DataIn.GetUShort();
            // Entries are appended, so decoding twice into one instance would put the second batch
            // after the first.
            for (int i = 0; i < (int)listSize; i++) {
				RewardItemElem element = new RewardItemElem();
                element.doDecode(DataIn); 
				m_RewardList.Add(element);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RoomReward();
        }
    }
}

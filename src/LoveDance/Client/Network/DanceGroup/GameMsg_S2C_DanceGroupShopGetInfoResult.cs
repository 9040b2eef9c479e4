/*
 * Server reply listing dance group shop entries: an error byte, a ushort count, then that many
 * DanceGroupShopExchangeInfo records decoded one after another. CreateMsg returns a fresh
 * instance.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupShopGetInfoResult : GameMsgBase
    {
        public byte m_nErrorType;
        public List<DanceGroupShopExchangeInfo> m_ListShopInfo = new List<DanceGroupShopExchangeInfo>();

        public GameMsg_S2C_DanceGroupShopGetInfoResult()
            : base(GameMsgType.MSG_S2C_DanceGroupShopGetInfoResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            ushort nCount = DataIn.GetUShort();
            // Entries are appended to the list created with the object, which is not cleared here,
            // so a count of 3 adds three entries to whatever the list already holds.
            for (int i = 0; i < nCount; ++i)
            {
                DanceGroupShopExchangeInfo info = new DanceGroupShopExchangeInfo();
                info.DoDecode(DataIn);
                m_ListShopInfo.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupShopGetInfoResult();
        }
    }
}

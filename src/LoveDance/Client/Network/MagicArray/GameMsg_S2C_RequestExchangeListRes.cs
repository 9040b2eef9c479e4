using System.Collections.Generic;

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// The magic array's exchange list: the entries the exchange points buy.
    /// </summary>
    public class GameMsg_S2C_RequestExchangeListRes : GameMsgBase
    {
        public List<MagicArrayExchangeInfo> m_ListExchangeInfo = new List<MagicArrayExchangeInfo>();

        public GameMsg_S2C_RequestExchangeListRes()
            : base(GameMsgType.MSG_S2C_RequestExchangeListRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ListExchangeInfo = DataIn.GetList<MagicArrayExchangeInfo>();
            return true;
        }
    }
}

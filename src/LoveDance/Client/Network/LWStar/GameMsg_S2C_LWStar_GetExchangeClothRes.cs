using System.Collections.Generic;

namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// The daily fame reward, the discount and the time it still runs, and the clothes it applies
    /// to. Wire order: m_nExtraMedal, m_nDiscount, m_nSurplusTime, m_listDiscountCloths.
    /// </summary>
    public class GameMsg_S2C_LWStar_GetExchangeClothRes : GameMsgBase
    {
        public int m_nExtraMedal;
        public int m_nDiscount;
        public int m_nSurplusTime;
        public List<uint> m_listDiscountCloths = new List<uint>();

        public GameMsg_S2C_LWStar_GetExchangeClothRes()
            : base(GameMsgType.MSG_S2C_LWStar_GetExchangeClothRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nExtraMedal = DataIn.GetInt();
            m_nDiscount = DataIn.GetInt();
            m_nSurplusTime = DataIn.GetInt();
            m_listDiscountCloths = DataIn.GetList(NetReadBuffer.GetUInt);
            return true;
        }
    }
}

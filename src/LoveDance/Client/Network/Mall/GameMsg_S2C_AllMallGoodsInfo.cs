using System.Collections.Generic;

namespace LoveDance.Client.Network.Mall
{
    /// <summary>
    /// One batch of the shop's goods (batch m_CurrentIndex of m_Total). Wire order: current
    /// index, total, then a ushort count of (id, good) pairs.
    /// </summary>
    public class GameMsg_S2C_AllMallGoodsInfo : GameMsgBase
    {
        public ushort m_CurrentIndex;
        public ushort m_Total;
        public Dictionary<uint, MallGood> aGoodMap = new Dictionary<uint, MallGood>();

        public GameMsg_S2C_AllMallGoodsInfo()
            : base(GameMsgType.MSG_S2C_AllMallGoodsInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_CurrentIndex = DataIn.GetUShort();
            m_Total = DataIn.GetUShort();
            aGoodMap = new Dictionary<uint, MallGood>();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; i++)
            {
                uint id = DataIn.GetUInt();
                MallGood good = new MallGood();
                good.doDecode(DataIn);
                aGoodMap[id] = good;
            }
            return true;
        }
    }
}

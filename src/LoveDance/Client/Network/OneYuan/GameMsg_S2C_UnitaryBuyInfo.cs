/*
 * Carries the one-yuan purchase exchange: the client asks for the offer of a given type and later
 * buys it, each time sending only the type as one byte. The server answers the info request with a
 * result byte and a CUnitaryBuyInfo block, and the purchase with a result byte plus the type it
 * applies to.
 */
using System.Collections.Generic;
using LoveDance.Client.Network;

namespace LoveDance.Client.Network.OneYuan
{
    /////////////////////C2S/////////////////////
    /// <summary>
    /// C2S--获取一元购信息
    /// </summary>
    public class GameMsg_C2S_GetUnitaryBuyInfo : GameMsgBase
    {
        public byte m_nUnitaryType;//一元购类型

        public GameMsg_C2S_GetUnitaryBuyInfo( EUnitaryType e)
            : base(GameMsgType.MSG_C2S_GetUnitaryBuyInfo)
        {
            // The enum is narrowed to a byte, so only values from 0 to 255 reach the server
            // unchanged.
            m_nUnitaryType = (byte)e;
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nUnitaryType);
            return true;
        }
    }

    /////////////////////S2C/////////////////////
    /// <summary>
    /// 一元购信息
    /// </summary>
    public class CUnitaryBuyInfo
    {
        public byte m_nConsumeCurrencyType;
        public int m_nConsumeCurrencyValue;
        public List<RewardItemElem> m_listItemReward = null;
        public List<RewardItemElem> m_listClothesReward = null;
        public int m_nBindMCoin;
        public int m_nMoney;
        public int m_nExp;

        /// <summary>
        /// Fields are read in wire order: currency type, currency amount, the item reward list, the
        /// clothes reward list, then bound coin, money and experience; each list is a ushort count
        /// followed by that many entries.
        /// </summary>
        public bool doDecode(NetReadBuffer DataIn)
        {
            m_nConsumeCurrencyType = DataIn.GetByte();
            m_nConsumeCurrencyValue = (int)DataIn.GetInt();
            // The list is created only when null, so decoding into an existing instance appends to
            // its old entries instead of replacing them.
            if (m_listItemReward == null)
            {
                m_listItemReward = new List<RewardItemElem>();
            }
            ushort len = DataIn.GetUShort();
            RewardItemElem elemItem = null;
            for (int i = 0; i < len; i++)
            {
                elemItem = new RewardItemElem();
                elemItem.doDecode(DataIn);
                m_listItemReward.Add(elemItem);
            }
            if (m_listClothesReward == null)
            {
                m_listClothesReward = new List<RewardItemElem>();
            }
            len = DataIn.GetUShort();
            for (int i = 0; i < len; i++)
            {
                elemItem = new RewardItemElem();
                elemItem.doDecode(DataIn);
                m_listClothesReward.Add(elemItem);
            }
            m_nBindMCoin = (int)DataIn.GetInt();
            m_nMoney = (int)DataIn.GetInt();
            m_nExp = (int)DataIn.GetInt();
            return true;
        }
    }
    /// <summary>
    /// S2C--获取一元购信息返回
    /// </summary>
    class GameMsg_S2C_GetUnitaryBuyInfoRes : GameMsgBase
    {
        /// <summary>
        /// 申请状态
        /// </summary>
        public byte m_nResult;
        public CUnitaryBuyInfo m_cInfo;

        public GameMsg_S2C_GetUnitaryBuyInfoRes()
            : base(GameMsgType.MSG_S2C_GetUnitaryBuyInfoRes)
        {
        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The info block is decoded whatever the result byte says, so the reply must always
            // carry that block for the reads to line up.
            m_nResult = DataIn.GetByte();
            m_cInfo = new CUnitaryBuyInfo();
            m_cInfo.doDecode(DataIn);
            return true;
        }
    }

    /// <summary>
    /// C2S--购买一元购道具
    /// </summary>
    class GameMsg_C2S_UnitaryBuy_Buy : GameMsgBase
    {
        public byte m_nUnitaryType;//一元购类型
        public GameMsg_C2S_UnitaryBuy_Buy(EUnitaryType e)
            : base(GameMsgType.MSG_C2S_UnitaryBuy_Buy)
        {
            m_nUnitaryType = (byte)e;
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nUnitaryType);
            return true;
        }
    }
    /// <summary>
    /// S2C--购买一元购道具返回
    /// </summary>
    class GameMsg_S2C_UnitaryBuy_BuyRes : GameMsgBase
    {
        public byte m_nResult;
        public EUnitaryType m_type;

        public GameMsg_S2C_UnitaryBuy_BuyRes()
            : base(GameMsgType.MSG_S2C_UnitaryBuy_BuyRes)
        {
        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nResult = DataIn.GetByte();
            // The byte is cast straight to the enum, so a value with no named member still becomes
            // an EUnitaryType without error.
            m_type = (EUnitaryType)DataIn.GetByte();
            return true;
        }
    }
}

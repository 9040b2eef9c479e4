/*
 * One mysterious shop entry built on MallExchangeInfoBase: doDecode fills the base class's index,
 * exchange item, requested items and price, then this entry's exchange limit, rarity and used
 * count. The requested items are the low debris followed by the high debris, and AlreadyHave
 * combines the base ownership flag with the limit.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Mall;

namespace LoveDance.Client.Network.ClothDecompose
{
    public class CMysteriousShopConfig : MallExchangeInfoBase, IDoDecode
    {
        public int m_nExchangeCount;
        public bool m_IsRare;
        public int m_nAlreadyExchangeCount;

        private RewardItemElem[] m_listLowDebris;
        private RewardItemElem[] m_listHighDebris;
        public uint FasionValueTemp { get; set; }
        /// <summary>
        /// True if m_nAlreadyHave is set; otherwise the limit is checked only when m_nExchangeCount
        /// is positive. For example, a limit of 3 with 3 used gives true, 2 used gives false, and a
        /// limit of 0 gives false.
        /// </summary>
        public override bool AlreadyHave
        {
            get
            { 
                bool bResult = false;
                if (m_nAlreadyHave)
                {
                    bResult = true; 
                }
                else if (m_nExchangeCount > 0)//兑换次数判断
                {
                    bResult = m_nAlreadyExchangeCount >= m_nExchangeCount;
                }
                return bResult;
            }
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nIndex = CommonFunc.Int2UInt(DataIn.GetInt());
                m_ExchangeItem = new RewardItemElem();
                m_ExchangeItem.doDecode(DataIn);

                //读取低级、高级兑换物品
                m_listLowDebris = DataIn.GetArray<RewardItemElem>(); 
                m_listHighDebris = DataIn.GetArray<RewardItemElem>();
                m_ListRequestItem = new List<RewardItemElem>();
                m_ListRequestItem.AddRange(m_listLowDebris);
                m_ListRequestItem.AddRange(m_listHighDebris);

                // The int is narrowed to its low byte before the enum cast, and the value then
                // goes into at most one price field.
                Money_Type moneyType = (Money_Type)(byte)DataIn.GetInt();
                uint moneyValue = CommonFunc.Int2UInt(DataIn.GetInt());
                // All three prices are cleared first, so an unmatched currency leaves no price
                // instead of one kept from an earlier decode.
                m_nMBCount = 0;
                m_nGoldCoin = 0;
                m_nBindMBCount = 0;
                switch (moneyType)
                {
                    case Money_Type.MB:
                        m_nMBCount = moneyValue;
                        break;
                    case Money_Type.GoldCoin:
                        m_nGoldCoin = moneyValue;
                        break;
                    case Money_Type.MBbind:
                        m_nBindMBCount = moneyValue;
                        break;
                    default:
                        break;
                }

                m_nExchangeCount = DataIn.GetInt();
                m_IsRare = DataIn.GetBool();
                m_nAlreadyExchangeCount = DataIn.GetInt();
            }
        }
    }
}

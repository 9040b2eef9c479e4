/*
 * Decodes one weekly adventure activity from a network buffer. It carries times, point rules,
 * reward items, money rewards, base and high tier costs and level additions, high-tier items and a
 * skin ID. DoDecode keeps only the item lists that match the main player's gender. RewardList
 * turns the decoded items and money map into a reward parameter.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;

namespace LoveDance.Client.Network.Adventure {
    public class AdventureActivityInfo
    {
        /// <summary>
        /// Builds a fresh list on every access from m_mapMoney, so DoDecode must have run first or
        /// the loop fails on a null map.
        /// </summary>
        public CommonFunc.RewardParam RewardList
        {
            get
            {
                List<NumericalInfoImpl> numericalList = new List<NumericalInfoImpl>();
                foreach (var item in this.m_mapMoney)
                {
                    numericalList.Add(new NumericalInfoImpl(CommonFunc.GetNumericaltype(item.Key), item.Value));
                }
                return new CommonFunc.RewardParam(m_ItemList, numericalList);
            }
        }

        public int m_nWeek;
        public uint m_nStartTime;
        public uint m_nEndTime;
        public uint m_nRewardTime;
        public int m_nBasePoint;
        public int m_nExtraPoint;
        public int m_nMaxWeeklyPoint;
        public List<RewardItemElem> m_ItemList;
        public Dictionary<Money_Type, int> m_mapMoney;
        public Money_Type m_nBaseMoneyType; //价格类型, 1为魅力值（Money_Type.MONEY_CHARM）, 2现金（Money_Type.MONEY_RMB）.
        public int m_nBaseMoneyCost;
        public Money_Type m_nHighMoneyType; //价格类型, 1为魅力值（Money_Type.MONEY_CHARM）, 2现金（Money_Type.MONEY_RMB）
        public int m_nHighMoneyCost;
        public int m_nBaseAddLevel;
        public int m_nHighAddLevel;
        public List<RewardItemElem> m_highItemList;
        public int m_nHighSkinID;

        public bool DoDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.m_nWeek = DataIn.GetInt();
                this.m_nStartTime = DataIn.GetUInt();
                this.m_nEndTime = DataIn.GetUInt();
                this.m_nRewardTime = DataIn.GetUInt();
                this.m_nBasePoint = DataIn.GetInt();
                this.m_nExtraPoint = DataIn.GetInt();
                this.m_nMaxWeeklyPoint = DataIn.GetInt();

                // Both lists are read so the buffer moves past them, but only the one matching the
                // main player's gender at decode time is kept.
                List<RewardItemElem> boyList = DataIn.GetList<RewardItemElem>();
                List<RewardItemElem> girlList = DataIn.GetList<RewardItemElem>();
                this.m_ItemList = CommonLogicData.MainPlayer.RoleAttr.IsBoy ? boyList : girlList;

                ushort nMoneyCount = DataIn.GetUShort();
                this.m_mapMoney = new Dictionary<Money_Type, int>();
                for(int i=0;i<nMoneyCount;i++)
                {
                    // C# evaluates arguments left to right, so the key is read before the value.
                    // The int is cut to its low byte before the enum cast, e.g. 258 gives 2. A
                    // repeated key makes Add throw.
                    this.m_mapMoney.Add((Money_Type)(byte)DataIn.GetInt(), DataIn.GetInt());
                }
                // Same low-byte truncation as the money map keys.
                this.m_nBaseMoneyType = (Money_Type)(byte)DataIn.GetInt();
                this.m_nBaseMoneyCost = DataIn.GetInt();
                this.m_nHighMoneyType = (Money_Type)(byte)DataIn.GetInt();
				this.m_nHighMoneyCost = DataIn.GetInt();
				this.m_nBaseAddLevel = DataIn.GetInt();
				this.m_nHighAddLevel = DataIn.GetInt();

                List<RewardItemElem> boyHighList = DataIn.GetList<RewardItemElem>();
                List<RewardItemElem> girlHighList = DataIn.GetList<RewardItemElem>();
                // The high-tier lists follow the same read-both, keep-one rule as the base items.
                this.m_highItemList = CommonLogicData.MainPlayer.RoleAttr.IsBoy ? boyHighList : girlHighList;
                this.m_nHighSkinID = DataIn.GetInt();
                return true;
            }
            return false;
        }
    }
}

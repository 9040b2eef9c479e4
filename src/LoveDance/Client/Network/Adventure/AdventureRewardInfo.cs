/*
 * Decodes one adventure reward level: week, level, required points, a normal and a senior reward
 * bundle, and the cost of levelling up. GetParam reads each bundle and builds its reward
 * parameter. The two reward states are not decoded here.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;

namespace LoveDance.Client.Network.Adventure
{
	public class AdventureRewardInfo : IDoDecode
	{
		public int m_nWeek;
		public int m_nLevel;
		public int m_nRequiredPoint;
		public CommonFunc.RewardParam m_NormalParam;
		public CommonFunc.RewardParam m_SeniorParam;
		public Money_Type m_nLevelUpMoneyType; //价格类型, 1为魅力值（Money_Type.MONEY_CHARM）, 2现金（Money_Type.MONEY_RMB）
		public int m_nLevelUpMoneyCost;
		public AdventureRewardState m_nNormalRewardState;
		public AdventureRewardState m_nSeniorRewardState;

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.m_nWeek = DataIn.GetInt();
                this.m_nLevel = DataIn.GetInt();
                this.m_nRequiredPoint = DataIn.GetInt();

                // Normal is read before senior, matching the buffer layout.
                GetParam(DataIn, ref this.m_NormalParam);
                GetParam(DataIn, ref this.m_SeniorParam);

                this.m_nLevelUpMoneyType = (Money_Type)(byte)DataIn.GetInt();
                this.m_nLevelUpMoneyCost = DataIn.GetInt();
            }
        }

        private void GetParam(NetReadBuffer DataIn, ref CommonFunc.RewardParam param)
        {
            // Reads boy items, girl items, a money type and an amount, keeping the item list for
            // the main player's gender.
            List<RewardItemElem> boyList = DataIn.GetList<RewardItemElem>();
            List<RewardItemElem> girlList = DataIn.GetList<RewardItemElem>();
            List<RewardItemElem> itemList = CommonLogicData.MainPlayer.RoleAttr.IsBoy ? boyList : girlList;
            Money_Type type = (Money_Type)(byte)DataIn.GetInt();
            int nValue = DataIn.GetInt();

            NumericalInfoImpl imp = null;
            // An amount of 0 or less gives an empty money list, while 50 gives one entry of 50.
            if (nValue > 0)
            {
                imp = new NumericalInfoImpl(CommonFunc.GetNumericaltype(type), nValue);
            }
            param = new CommonFunc.RewardParam(itemList, imp != null ? new List<NumericalInfoImpl>() { imp } : new List<NumericalInfoImpl>());
        }
    }
}

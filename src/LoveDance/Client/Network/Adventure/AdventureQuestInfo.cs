/*
 * Decodes one adventure quest definition from a network buffer: week, ID, name and description,
 * bonus points, free and shop counts, cost, jump target and quest type.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.MiShu;
namespace LoveDance.Client.Network.Adventure
{
    public class AdventureQuestInfo : IDoDecode
    {
        public int m_nWeek;
        public int m_nQuestID;
        public string m_nQuestName = string.Empty; //任务名字
        public string m_nQuestCondition = string.Empty; //任务描述
        public int m_nBonusPoint;
        public int m_nFreeCount;
        public int m_nShopCount;
        public Money_Type m_nMoneyType; //价格类型, 1为魅力值（Money_Type.MONEY_CHARM）, 2现金（Money_Type.MONEY_RMB）.
        public int m_nMoneyCost;
        public JumpType m_nJumpTarget; //跳转目标,取值为JumpType
        public AdventureQuestType m_nQuestType;
        public AdventureQuestState m_nQuestState;
        public int m_nFinishTimes;
        public int m_nUnRewardTimes;

        /// <summary>
        /// State, finish times and unclaimed times are not read here and keep whatever values they
        /// already had.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.m_nWeek = DataIn.GetInt();
                this.m_nQuestID = DataIn.GetInt();
                // Name and description are read as prefixed strings, not as fixed-size fields.
                this.m_nQuestName = DataIn.GetPerfixString();
                this.m_nQuestCondition = DataIn.GetPerfixString();
                this.m_nBonusPoint = DataIn.GetInt();
                this.m_nFreeCount = DataIn.GetInt();
                this.m_nShopCount = DataIn.GetInt();
                // Money type and jump target are read as ints and cut to a byte before the enum
                // cast, while quest type is cast directly.
                this.m_nMoneyType = (Money_Type)(byte)DataIn.GetInt();
                this.m_nMoneyCost = DataIn.GetInt();
                this.m_nJumpTarget = (JumpType)(byte)DataIn.GetInt();
                this.m_nQuestType = (AdventureQuestType)DataIn.GetInt();
            }
        }
    }
}

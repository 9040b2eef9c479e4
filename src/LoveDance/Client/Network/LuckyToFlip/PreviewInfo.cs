using LoveDance.Client.Common;

namespace LoveDance.Client.Network.LuckyToFlip
{
    /// <summary>
    /// One reward of the flip activity's preview: an item, which differs for male and female
    /// players, or an amount of a currency.
    /// </summary>
    public class PreviewInfo
    {
        public Money_Type m_MoneyType = Money_Type.ITEM;
        public uint m_Money;
        public RewardItemElem m_MaleItem;
        public RewardItemElem m_FemaleItem;

        public RewardItemElem GetRewardItemElem(bool isMale)
        {
            return isMale ? m_MaleItem : m_FemaleItem;
        }
    }
}

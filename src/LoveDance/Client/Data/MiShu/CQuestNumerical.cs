namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// A numerical reward a quest gives (experience, money, bound coins, contribution, VIP
    /// growth): its kind, its amount and whether it is the VIP part of the rewards.
    /// </summary>
    public class CQuestNumerical : NumericalInfoImpl
    {
        public ItemNumerical_Type m_ItemType;
        public bool m_IsVIP;

        public CQuestNumerical(ItemNumerical_Type itemType, int value, bool isVIP) : base(itemType, value)
        {
            m_ItemType = itemType;
            m_IsVIP = isVIP;
        }
    }
}

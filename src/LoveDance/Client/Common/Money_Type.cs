namespace LoveDance.Client.Common
{
    /// <summary>
    /// 货币类型
    /// </summary>
    public enum Money_Type
    {
        None = 0,
        MB = 1,  // M币
        GoldCoin = 2,  // 金券
        MBbind = 3,  // 绑定M币
        ITEM = 4,  // 道具
        // The same kinds under the names MagicArray_ExchangeControl uses (MarkType).
        MONEY_TICKET = MB, MONEY_GOLD = GoldCoin, MONEY_TICKET_BIND = MBbind,
    }
}

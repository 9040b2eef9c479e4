namespace LoveDance.Client.Logic.OneYuan
{
    /// <summary>
    /// eBinCoin and eMoney are separate currencies.
    /// </summary>
    public enum EOneYuanItemType : byte
    {
        eExp = 0,		//exp
        eBinCoin = 1,		//魔币
        eMoney = 2,		//魔豆
        eItem = 3,		//道具
        eCloths = 4,		//服饰
    }
}

/*
 * Features the server can switch on or off, numbered explicitly from 0 to 26 in steps of one. The
 * numbers, not the member order, define each switch, so a new feature takes the next unused
 * number.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 服务器可开关的功能
    /// </summary>
    public enum FunctionSwitch
    {
        Recharge = 0,
        Voice = 1,
        Child = 2,
        ChildGrowUp = 3,
        MagicArray = 4,
        Starlevel = 5,
        LWStar = 6,
        SelectionGame = 7,
        LoveFund = 8,
        DiamondLeague = 9,
        ClothDyeing = 10,
        StarMentor = 11,
        OneYuan = 12,
        MonthCard = 13,
        StarShow = 14,
        LuckyCard = 15,
        HideForIos = 16,
        ClothEffect = 17,
        WeddingHall = 18,
        ThemeActivity = 19,
        SpecialMall = 20,
        SpecialDiscount = 21,
        Ranking = 22,
        MagicLampTheme = 23,
        HitDuck = 24,
        CatTreasure = 25,
        Adventure = 26,
    }
}

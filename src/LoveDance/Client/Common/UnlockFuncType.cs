namespace LoveDance.Client.Common
{
    /// <summary>
    /// Functions that open as the player levels up, by the function ids of the level-unlock table.
    /// </summary>
    public enum UnlockFuncType : uint
    {
        FresherReward = 1,
        FresherQuest = 2,
        Puzzle = 3,
        MagicArray = 4,
        CatTreasure = 5,
        FirstRechange = 6,
        TotalRechange = 7,
        DailyConsume = 8,
        Exchange = 9,
        OnlineTime = 10,
        StarShow = 11,
        Activity = 12,
        Welfare = 13,
        TotalConsume = 14,
        OneYuan = 15,
        LoveFund = 16,
        MonthCard = 17,
        LWStar = 18,
        MusicList = 19,
        ClothDyeing = 20,
        StarLevel = 21,
        DiamondLeague = 22,
        SelectionGame = 23,
        Adventure = 24,
        ThemeActivity = 25,
        SpecialDiscount = 26,
    }
}

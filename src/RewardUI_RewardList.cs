using System.Collections.Generic;

/// <summary>
/// A reward list in one grid, as the visitor reward list lays it out: the items first, then money,
/// then bound coins (a zero adds no cell).
/// </summary>
public class RewardUI_RewardList : VisitorRewardList
{
    public void InitItemList(List<LoveDance.Client.Network.RewardItemElem> itemList, int money)
    {
        InitItemList(itemList, money, 0);
    }
}

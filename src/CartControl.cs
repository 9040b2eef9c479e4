/*
 * Each overload builds a map from goods ID to count and ends in ShowCart. ShowCart opens the mall
 * window synchronously with that map, returning to preWnd when one is given.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

/// <summary>
/// 商城购物车：别处要买的商品放进购物车，打开商城界面去买
/// </summary>
public static class CartControl
{
    /// <summary>
    /// 从哪里发起的购买
    /// </summary>
    public enum CartType
    {
        Mall,
        OneGood,
        UsePropsInfo,
        ShopMall,
        Amusement,
        Item,
    }

    /// <summary>
    /// 每种商品放一个进购物车
    /// </summary>
    public static void CallMallCart(CartType type, List<uint> goodsIDs)
    {
        CallMallCart(type, goodsIDs, UIFlag.none);
    }

    /// <summary>
    /// 每种商品放一个进购物车，关掉商城后回到preWnd
    /// </summary>
    public static void CallMallCart(CartType type, List<uint> goodsIDs, UIFlag preWnd)
    {
        Dictionary<uint, uint> goods = new Dictionary<uint, uint>();
        // Duplicate IDs collapse into one entry with count 1, e.g. {5, 5, 7} becomes {5:1, 7:1}; a
        // null list throws here.
        for (int i = 0; i < goodsIDs.Count; ++i)
        {
            goods[goodsIDs[i]] = 1;
        }
        ShowCart(goods, preWnd);
    }

    /// <summary>
    /// 按给的数量把商品放进购物车
    /// </summary>
    public static void CallMallCart(CartType type, Dictionary<uint, uint> goodsCount)
    {
        // The caller's map is copied, so changing it afterwards does not alter what the mall
        // window received; a null map throws.
        ShowCart(new Dictionary<uint, uint>(goodsCount), UIFlag.none);
    }

    private static void ShowCart(Dictionary<uint, uint> goods, UIFlag preWnd)
    {
        // 商城界面打开时收到商品ID和数量
        UIMgr.ShowUISync(UIFlag.ui_mall, preWnd, goods);
    }
}

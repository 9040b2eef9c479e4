/*
 * Static helpers called from UI scripts and state machines. They apply the shared font to labels,
 * size sprites to their atlas rectangles, pass analytics event names on, send events to state
 * machines picked by name suffix, check whether a file exists, and build the exchange confirmation
 * text. The only shared state they read is GlobalValue.s_UIFont and CommonLogicData.UnityLogic, so
 * they can be called in any order.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LoveDance.Client.Logic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network;

/// <summary>
/// 界面和PlayMaker常用的工具函数
/// </summary>
public static class GlobalFunc
{
    /// <summary>
    /// go下所有文字使用全局的界面字体
    /// </summary>
    public static void SetFont(GameObject go)
    {
        // Until GlobalValue.s_UIFont is assigned, nothing changes and labels keep their own font.
        if (go == null || GlobalValue.s_UIFont == null)
        {
            return;
        }
        // Passing true includes inactive children, so labels on panels that are hidden now also
        // get the font.
        foreach (UILabel label in go.GetComponentsInChildren<UILabel>(true))
        {
            label.font = GlobalValue.s_UIFont;
        }
    }

    /// <summary>
    /// 图集中精灵的原始大小，用作精灵的缩放
    /// </summary>
    public static Vector3 SpriteScale(UIAtlas atlas, string spriteName)
    {
        if (atlas != null)
        {
            UIAtlas.Sprite sprite = atlas.GetSprite(spriteName);
            if (sprite != null)
            {
                // The outer rectangle's width and height become the x and y scale, so a 64 by 32
                // sprite gives (64, 32, 1) and shows at its atlas size.
                return new Vector3(sprite.outer.width, sprite.outer.height, 1f);
            }
        }
        // A missing atlas or unknown sprite name falls back to unit scale rather than zero, so the
        // object stays visible.
        return Vector3.one;
    }

    /// <summary>
    /// 统计事件交给平台
    /// </summary>
    public static void SendUmengEventName(string eventName)
    {
        if (CommonLogicData.UnityLogic != null)
        {
            // When UnityLogic is not set, the event name is dropped without error.
            CommonLogicData.UnityLogic.MobclickAgentEvent(eventName);
        }
    }

    /// <summary>
    /// 给target下名为fsmName的状态机发事件
    /// </summary>
    public static void DoPlayerMakerEvent(Component target, string fsmName, string eventName)
    {
        if (target == null)
        {
            return;
        }
        List<PlayMakerFSM> fsms = new List<PlayMakerFSM>();
        // Every machine whose name ends with fsmName gets the event, not only the first match.
        CollectPlayMaker(target.GetComponentsInChildren<PlayMakerFSM>(), fsms, fsmName);
        for (int i = 0; i < fsms.Count; i++)
        {
            fsms[i].SendEvent(eventName);
        }
    }

    /// <summary>
    /// 挑出名字以nameEnd结尾的状态机
    /// </summary>
    public static void CollectPlayMaker(PlayMakerFSM[] fsms, List<PlayMakerFSM> result, string nameEnd)
    {
        if (fsms == null || result == null)
        {
            return;
        }
        for (int i = 0; i < fsms.Length; i++)
        {
            // Null machines and machines with no name are skipped, and the test is a
            // case-sensitive suffix match, so "MainFsm" matches nameEnd "Fsm".
            if (fsms[i] != null && fsms[i].FsmName != null && fsms[i].FsmName.EndsWith(nameEnd))
            {
                result.Add(fsms[i]);
            }
        }
    }

    /// <summary>
    /// 目录下是否有这个文件
    /// </summary>
    public static bool ExistInFile(string dir, string fileName)
    {
        return File.Exists(Path.Combine(dir, fileName));
    }
    /// <summary>
    /// 兑换确认的提示：要交出的物品（名字和数量）
    /// </summary>
    public static string GetExchangeTips(List<RewardItemElem> requestItems, uint goldCoin, uint mbCount, uint bindMBCount)
    {
        // This overload lists only the items and leaves out all currency costs.
        return GetExchangeTips(requestItems, goldCoin, mbCount, bindMBCount, false);
    }

    /// <summary>
    /// 兑换确认的提示：要交出的物品（名字和数量），withMoney时还有要付的金币、彩豆和绑定彩豆（为0的不列）
    /// </summary>
    public static string GetExchangeTips(List<RewardItemElem> requestItems, uint goldCoin, uint mbCount, uint bindMBCount, bool withMoney)
    {
        List<string> costs = new List<string>();
        // A null list counts as empty, and the count is read once before the loop.
        for (int i = 0, count = requestItems != null ? requestItems.Count : 0; i < count; i++)
        {
            if (requestItems[i] != null)
            {
                // Each item becomes its name, "x" and its count, so an item named Rose with count
                // 3 adds "Rosex3".
                costs.Add(ItemDataMgr.GetItemName(requestItems[i].m_nItemID) + "x" + requestItems[i].m_nCount);
            }
        }
        if (withMoney)
        {
            if (goldCoin > 0)
            {
                // Each currency line is the number followed by its localized name, for example 500
                // and then the Goods_Gold tip text.
                costs.Add(goldCoin + SystemTips.GetTipsContent("Goods_Gold"));
            }
            if (mbCount > 0)
            {
                costs.Add(mbCount + SystemTips.GetTipsContent("Goods_Mcoin"));
            }
            if (bindMBCount > 0)
            {
                costs.Add(bindMBCount + SystemTips.GetTipsContent("Goods_MbindCoin"));
            }
        }
        // All entries are joined with commas and filled into the Exchange_ConfirmTips template, so
        // with no items and no money the template gets an empty string.
        return SystemTips.GetTipsContent("Exchange_ConfirmTips", string.Join(",", costs.ToArray()));
    }
}

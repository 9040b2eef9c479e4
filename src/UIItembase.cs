/// <summary>
/// Wraps one item record and turns it into display text for a bag entry: a remaining-time or count
/// string, the item name, and whether a renewal option applies. Each method checks for a null
/// record and falls back to a default, which is "--", null or false.
/// </summary>
public class UIItembase
{
    private LoveDance.Client.Network.Item.CItemBase m_ItemBase;
    public UIItembase(LoveDance.Client.Network.Item.CItemBase itembase)
    {
        m_ItemBase = itembase;
    }
    /// <summary>
    /// 获取失效时间
    /// </summary>
    /// <returns></returns>
    public string GetValidTime()
    {
        // "--" stays as the result for a null record, for an item that is neither expandable nor
        // equip, and for an equip whose duration is 0 or below -1.
        string strValidTime = "--";
        if (m_ItemBase == null) return strValidTime;
        // 获取时间
        if (m_ItemBase.IsExpandable())
        {
            // Expandable items show a count followed by a unit instead of a time.
            strValidTime = m_ItemBase.Count.ToString() + LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("ItemBag_Unit");
        }
        else if (m_ItemBase.IsEquip())
        {
            if (m_ItemBase.m_nMatune == -1)
            {
                // 永久时间
                strValidTime = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("ItemBag_Forever");
            }
            else if (m_ItemBase.m_nMatune > 0)
            {
                // If GameTime reports Day 2 and Hour 5, the text is 2, the day unit, 5, then the
                // hour unit, and minutes are dropped.
                LoveDance.Client.Common.GameTime gt = new LoveDance.Client.Common.GameTime(m_ItemBase.m_nMatune);
                if (gt.Day > 0)
                {
                    strValidTime = gt.Day.ToString() + LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("ItemBag_Day")
                        + gt.Hour.ToString() + LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("ItemBag_Hour");
                }
                else
                {
                    // When less than a day is left, a minute count of 0 is shown as 1, so a nearly
                    // expired item reads as 0 hours 1 minute instead of 0 minutes.
                    if (gt.Minute < 1)
                        gt.Minute = 1;
                    strValidTime = gt.Hour.ToString() + LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("ItemBag_Hour")
                        + gt.Minute.ToString() + LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("ItemBag_Minute");
                }
            }
        }
        return strValidTime;
    }

    /// <summary>
    /// 获取道具名
    /// </summary>
    /// <returns></returns>
    public string GetItemName()
    {
        if (m_ItemBase != null)
        {
            // The record must carry item info, because it is read here without a further check.
            return m_ItemBase.ItemInfo.m_strName;
        }
        return null;
    }

    /// <summary>
    /// 是否显示续费
    /// </summary>
    /// <returns></returns>
    public bool ShowRenewal()
    {
        bool bShowRenewal = false;
        if (m_ItemBase != null)
        {
            // Renewal is offered only when this item type is on sale in the mall.
            LoveDance.Client.Network.Mall.MallGood tempMallGood = LoveDance.Client.Logic.Mall.MallGoodsData.GetMallGoods(m_ItemBase.ItemInfo.m_nType);
            if (tempMallGood != null)
            {
                bShowRenewal = true;
                // 已经装备且为永久时间，则不能显示，否则显示续费
                if (m_ItemBase.ItemInfo.IsEquip() && m_ItemBase.m_nMatune < 0)
                {
                    bShowRenewal = false;
                }
            }
        }
        return bShowRenewal;
    }
}

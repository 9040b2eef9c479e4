/*
 * One cell of the child shop grid. It holds a MallGood given by the grid and draws it through
 * MallGoodsItem. The goods, desire and buy clicks forward this cell to the ChildShopCtrl set by
 * the grid, which reads MallGoodInfo. The greyed desire button only shows a tips box saying the
 * goods cannot be desired.
 */
using UnityEngine;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network.Mall;
public class ChildShopItem : OverlappedItemBase
{
    [SerializeField]
    private MallGoodsItem m_ChildShopItem;

    /// <summary>
    /// Null if the grid's controller is not a ChildShopCtrl. Every click handler then does nothing,
    /// including the grey desire tip.
    /// </summary>
    private ChildShopCtrl m_ChildSgopCtrl;
    private MallGood m_MallGoodInfo;

    public MallGood MallGoodInfo
    {
        get
        {
            return m_MallGoodInfo;
        }
    }
    public override void DestroyItem()
    {
    }

    public override void OnHideItem()
    {

    }

    public override void InitItem(object data)
    {
        m_MallGoodInfo = data as MallGood;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        if (m_ChildShopItem != null)
        {
            // show is true only for indices divisible by 3. For example, indices 0, 3 and 6 pass
            // true, while 1, 2 and 4 pass false.
            bool show = CurIndex % 3 == 0 ? true:false;
            m_ChildShopItem.InitGoodItem(m_MallGoodInfo, show);
        }
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_ChildSgopCtrl = ctrl as ChildShopCtrl;
    }

    void OnClickGoods()
    {
        if (m_ChildSgopCtrl != null)
        {
            m_ChildSgopCtrl.ClickItemRes(this);
        }
    }

    void OnClickDesire()
    {
        if (m_ChildSgopCtrl != null)
        {
            m_ChildSgopCtrl.DesireMallGoods(this);
        } 
    }

    void OnClickDesireGrey()
    {
        if (m_ChildSgopCtrl != null)
        {
            ShowDesireTips();
        }
    }

    void ShowDesireTips()
    {
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Goods_Cannot_Desire"), null);
    }

    void OnClickBuy()
    {
        if (m_ChildSgopCtrl != null)
        {
            m_ChildSgopCtrl.BuyMallGoods(this);
        }
    }

    /// <summary>
    /// Drops the goods reference without redrawing. The view keeps its last state until InitItem or
    /// RefreshItem runs again.
    /// </summary>
    public void ClearItemData()
    {
        m_MallGoodInfo = null;
    }
}

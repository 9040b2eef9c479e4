/*
 * Shows one exchangeable item and sends its exchange request through the owning
 * UILWStar_TitleCloth. Init stores the index, entry and owner, binds the drag panel, then calls
 * Refresh. Refresh can be called again to redraw the price and the button.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.LWStar;
using LoveDance.Client.Logic.LWStar;

/// <summary>
/// One item of a medal exchange suit: the item, its medal price (the discounted one while the
/// window says so), and the exchange button, which stays off once a lasting item is exchanged.
/// </summary>
public class UILWStar_TitleClothItem : MonoBehaviour
{
    [SerializeField]
    private GlobUI_GoodsItem m_GoodsItem;
    [SerializeField]
    private UILabel m_LabelPrice;
    [SerializeField]
    private UIImageButton m_BtnExchange;
    [SerializeField]
    private UIDragPanelContents m_DragContent;

    private int m_Index;
    private CExchangeExtern m_Extern;
    private UILWStar_TitleCloth m_Ctrl;

    public void Init(int index, CExchangeExtern exchangeExtern, UILWStar_TitleCloth ctrl, UIDraggablePanel dragPanel, Transform tipsDock)
    {
        m_Index = index;
        m_Extern = exchangeExtern;
        m_Ctrl = ctrl;
        if (m_DragContent != null)
        {
            m_DragContent.draggablePanel = dragPanel;
        }
        Refresh();
    }

    public void Refresh()
    {
        if (m_Extern == null)
        {
            return;
        }
        if (m_GoodsItem != null)
        {
            m_GoodsItem.InitGlobItem(m_Extern.ExchangeItemID, m_Extern.ExchangeItemCount, m_Extern.ExchangeItemMatune);
        }
        // The owner may return a discounted price; without an owner the listed price is shown.
        int price = m_Ctrl != null ? m_Ctrl.GetDiscountPrice(m_Extern.ExchangeItemID, m_Extern.Price) : m_Extern.Price;
        UIUtils.LabelShow(m_LabelPrice, price);
        // The button goes off only when ExchangeItemMatune is -1 and LWStarData reports the item
        // exchanged. With any other ExchangeItemMatune it stays on.
        UIUtils.SetButtonEnable(m_BtnExchange, !(m_Extern.ExchangeItemMatune == -1 && LWStarData.IsExchanged(m_Extern.ExchangeItemID)));
    }

    private void OnClickExchange()
    {
        if (m_Ctrl != null && m_Extern != null)
        {
            // The index is narrowed to ushort, and this item goes along with the reward built from
            // the entry.
            m_Ctrl.SendExchangeReq(new CItemReward(m_Extern.ExchangeItemID, m_Extern.ExchangeItemCount, m_Extern.ExchangeItemMatune), (ushort)m_Index, this);
        }
    }
}

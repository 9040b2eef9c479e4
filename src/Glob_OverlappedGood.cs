/*
 * Shows one goods entry inside an overlapped grid. It hands its data to a GlobUI_GoodsItem and
 * links its contents to the grid that owns it.
 */
using LoveDance.Client.Common;

public class Glob_OverlappedGood : OverlappedItemBase
{
    [UnityEngine.SerializeField]
    private GlobUI_GoodsItem m_GoodsItem;
    [UnityEngine.SerializeField]
    private UIOverlappedContents m_Content;

    private object m_Data;

    public override void InitItem(object data)
    {

        m_Data = data;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        if (m_GoodsItem != null)
        {
            m_GoodsItem.InitGlobItem(m_Data);
        }
    }

    public override void DestroyItem()
    {
        if (m_GoodsItem != null)
        {
            m_GoodsItem.FreeResourcesAll();
        }
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        // The control may be the grid itself, or another contents object whose grid this one then
        // shares.
        if (ctrl is UIOverlappedGrid)
        {
            if (m_Content != null)
            {
                m_Content.Grid = ctrl as UIOverlappedGrid;
            }
        }
        else
        {
            var contents = ctrl as UIOverlappedContents;
            if (contents != null && m_Content != null)
            {
                m_Content.Grid = contents.Grid;
            }
        }
    }

    private void OnClick()
    {
        // Clicks are forwarded to the goods item only when the data implements IItemBriefInfo.
        if (m_Data is IItemBriefInfo)
        {
            m_GoodsItem.SendMessage("OnClickEvent");
        }
    }
}

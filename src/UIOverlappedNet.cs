/*
 * Server-driven variant of the overlapped grid. A cell forwards its selection to a detail grid
 * found among its parents, whose abstract RequestInit decides how the page is obtained. The
 * subclass then calls FillData, which passes the records to the recorded cell; that cell fills
 * pooled items and syncs the total page count. DragpanelNetItem is the item type these cells hold,
 * each set up with one record plus extra arguments.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class DragpanelNetItem<D> : DragpanelItem
{
    public abstract void RefreshItem();

    protected D m_ItemInfo = default(D);

    /// <summary>
    /// The record is stored and the extra arguments unpacked before RefreshItem, so the refresh
    /// sees both.
    /// </summary>
    public void InitItem(D itemInfo, params object[] argus)
    {
        m_ItemInfo = itemInfo;
        Unboxing(argus);
        RefreshItem();
    }

    public virtual void Unboxing(params object[] argus)
    {
    }
}

public abstract class UIOverlappedNetDetailGrid : MonoBehaviour
{
    [SerializeField]
    private UIOverlappedGrid m_OverlapGird;

    protected UIOverlappedNetImp m_OverlapImp;

    [SerializeField]
    protected byte m_ItemCount = 6;
    public abstract void RequestInit(int nCellIndex);


    /// <summary>
    /// The grid is built each time the component is enabled.
    /// </summary>
    protected virtual void OnEnable()
    {
        if (m_OverlapGird != null)
        {
            m_OverlapGird.InitGrid(2);
        }
    }

    /// <summary>
    /// Records which cell asked, so a later FillData can reach it.
    /// </summary>
    public void RequestInit(int nCellIndex, UIOverlappedNetImp imp)
    {
        m_OverlapImp = imp;
        RequestInit(nCellIndex);
    }
}

public abstract class UIOverlappedNetDetailGrid<U, D> : UIOverlappedNetDetailGrid where U : DragpanelNetItem<D>
{
    public void FillData(List<D> data, int page, int total, params object[] argus)
    {
        if (data != null)
        {
            // Data is dropped when no cell is recorded or the recorded cell is not of the matching
            // generic type.
            UIOverlappedNetImp<U, D> imp = m_OverlapImp as UIOverlappedNetImp<U, D>;
            if (imp != null)
            {
                imp.FillData(page, total, m_ItemCount, data, argus);
            }
        }
    }
}


public abstract class UIOverlappedNetImp: UIOverlappedCell
{
    [SerializeField]
    protected GameObject m_ItemPrefab;

    [SerializeField]
    protected UISimpleGrid m_SimpleGrid;

    protected UIOverlappedNetDetailGrid m_DetailGrid;

    [SerializeField]
    protected Vector3 m_Shifting = Vector3.zero;

    public override void OnCellSelect(int nCellIndex)
    {
        if (mCellIndex == nCellIndex)
        {
            if (m_DetailGrid != null)
            {
                m_DetailGrid.RequestInit(nCellIndex, this);
            }
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }

    public override void OnCellShow(int nCellIndex)
    {
        mCellIndex = nCellIndex;
    }
}

//! \brief 重叠对象的实现类。将def与3d美工设置关联。 Net实现非视图逻辑
public class UIOverlappedNetImp<U, D> : UIOverlappedNetImp where U : DragpanelNetItem<D>
{
    private DragpanelItemCache<U> m_ItemCache;

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        mCellIndex = 0;

        // The detail grid is looked up through the parent hierarchy; without one, selection cannot
        // request data.
        m_DetailGrid = parent.GetComponentInParent<UIOverlappedNetDetailGrid>();

        if (m_DetailGrid == null)
        {
            Debug.LogError("UIOverlappedNetImp.OnCellCreate.Can not find m_DetailGrid on parent");
        }

        m_ItemCache = new DragpanelItemCache<U>(m_ItemPrefab, m_SimpleGrid, m_Shifting);
    }

    public override void OnCellRefresh(int nCellIndex)
    {
        if (m_ItemCache != null)
        {
            m_ItemCache.ResetCache();
        }

    }

    public override void OnCellHide()
    {
        mCellIndex = 0;

        if (m_ItemCache != null)
        {
            m_ItemCache.ResetCache();
        }
    }

    public void FillData(int index, int count, int itemCount, List<D> data, params object[] argus)
    {
        // Shows at most itemCount records; null records are skipped and do not take up an item.
        int num = Mathf.Min(itemCount, data != null ? data.Count : 0);

        m_ItemCache.ResetCache();

        D info = default(D);
        U item = null;

        for(int i = 0; i < num; ++i)
		{
			info = data[i];
			if(null != info)
			{
                item = m_ItemCache.OccupyItem();
				if(null != item)
				{
					item.InitItem(info, argus);
				}
			}
		}

        // count is the total record count: 13 records at 6 per page gives 12/6+1 = 3 pages.
        int totalPage = (count - 1) / itemCount + 1;
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(index, totalPage);
        }
    }
}

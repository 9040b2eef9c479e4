/*
 * Owns the fixed set of item views inside one overlapped cell. It builds an item cache from the
 * prefab and simple grid on first use, creates itemCount items once, wires each to the controller
 * and grid, and returns them by index.
 */
using UnityEngine;
using LoveDance.Client.Common;

[System.Serializable]
public class OverlappedGridItemMgr
{
    [SerializeField]
    private OverlappedItemBase m_ItemPrefab;

    [SerializeField]
    private UISimpleGrid m_SimpleGrid;

    [SerializeField]
    Vector3 m_Shifting = Vector3.zero;
    
    private OverlappedItemBase[] mItemArr;
    DragpanelItemCache<OverlappedItemBase> m_ItemCache;
    /// <summary>
    /// Created on first access, so m_ItemPrefab must be assigned by then.
    /// </summary>
    public DragpanelItemCache<OverlappedItemBase> ItemCache
    {
        get
        {
            if(null == m_ItemCache)
            {
                m_ItemCache = new DragpanelItemCache<OverlappedItemBase>(m_ItemPrefab.gameObject, m_SimpleGrid, m_Shifting);
            }
            return m_ItemCache;
        }
    }

    public void CreateItems(int itemCount, object itemCtrl, UIOverlappedGrid overlappedGrid)
    {
        // Items are created only once; later calls return without changes, even if itemCount
        // differs.
        if (m_ItemPrefab != null && mItemArr == null)
        {
            mItemArr = new OverlappedItemBase[itemCount];
            for (int i = 0; i < itemCount; ++i)
			{
                OverlappedItemBase newItem = ItemCache.OccupyItem();
				// If occupying fails, that slot stays null, and GetItem returns null for it.
				if(null != newItem)
				{
					mItemArr[i] = newItem;
					newItem.CurIndex = i;
					newItem.SetOverlappedItemCtrl(itemCtrl, m_SimpleGrid);
					if(null != newItem.OverlappedContents)
						newItem.OverlappedContents.Grid = overlappedGrid;
                    newItem.SetOverlappedContent(overlappedGrid);
                }
                
            }
        }
    }

    public OverlappedItemBase GetItem(int index)
    {
        if (mItemArr != null && index < mItemArr.Length)
        {
            return mItemArr[index];
        }
        return null;
    }

    public UISimpleGrid GetSimpleGrid()
    {
        return m_SimpleGrid;
    }
}

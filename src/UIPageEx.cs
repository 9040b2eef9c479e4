/*
 * Provides a page navigator for a UIOverlappedGrid. Labels show the current 1-based page and the
 * total, buttons and arrow keys change the page, and dragging the background moves the content. A
 * find mode lists every UIOverlappedGrid in the scene as IMGUI buttons and retargets the navigator
 * to the one picked, with a blocking collider enabled while the list is open.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIPageEx : MonoBehaviour {

    public UIOverlappedGrid mOverGrid;
    public UILabel mLabelTotal;
    public UILabel mLabelCur;
    public GameObject mDrag;
    public GameObject mContent;
    public BoxCollider mBlocking;

    bool mHasInit = false;
    bool mInFind = false;
    /// <summary>
    /// Scroll state for the IMGUI result list, kept between OnGUI calls.
    /// </summary>
    Vector2 mScrollPosition = Vector2.zero;
    List<GridItem> mListResult = new List<GridItem>();

    void Awake()
    {
        UIEventListener.Get(mDrag).onDrag = OnDragBg;
    }

    void OnDragBg(GameObject go, Vector2 delta)
    {
        Vector3 localPos = mContent.transform.localPosition;
        localPos.x += delta.x;
        localPos.y += delta.y;
        mContent.transform.localPosition = localPos;
    }

    /// <summary>
    /// Left Shift plus R reactivates the content and moves it back to its origin after OnClickClose
    /// or dragging.
    /// </summary>
    public void Update()
    {
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.R))
        {
            mContent.gameObject.SetActive(true);
            mContent.transform.localPosition = Vector3.zero;
        }

        if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            OnClickPre();
        }

        if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            OnClickNext();
        }

        // Fills the labels once, on the first frame a grid is assigned.
        if (!mHasInit && mOverGrid != null)
        {
            RefreshUI();
            mHasInit = true;
        }
    }

    private void OnClickPre()
    {
        if (mOverGrid != null)
        {
            mOverGrid.ShowPreviouse();
            RefreshUI();
        }
    }

    private void OnClickNext()
    {
        if (mOverGrid != null)
        {
            mOverGrid.ShowNext();
            RefreshUI();
        }
    }

    /// <summary>
    /// Reads the page the user typed into the current-page label as a 1-based number and converts
    /// it to the grid's 0-based index.
    /// </summary>
    private void OnClickSure()
    {
        if (mOverGrid != null)
        {
            int index = -1;
            int.TryParse(mLabelCur.text, out index);
            if (index != -1)
            {
                mOverGrid.ShowPage(index - 1);
                RefreshUI();
            }
        }
    }

    private void RefreshUI()
    {
        if (mOverGrid != null)
        {
            mLabelCur.text = (mOverGrid.CurPage + 1).ToString();
            mLabelTotal.text = mOverGrid.TotalPage.ToString();
        }
    }

    private void OnClickReset()
    {
        RefreshUI();
    }

    /// <summary>
    /// Toggles the result list: opening rebuilds it and keeps it open only if some grid was found,
    /// and the blocking collider follows the same state.
    /// </summary>
    private void OnClickFind()
    {
        if (!mInFind)
        {
            Find();
        }
        else
        {
            mInFind = false;
        }
        mBlocking.enabled = mInFind;
    }

    private void OnClickClose()
    {
        mContent.gameObject.SetActive(false);
    }

    protected void OnGUI()
    {
        if (mInFind)
        {
            ShowResult();
        }
    }

    /// <summary>
    /// Runs in OnGUI; clicking a name closes the list and switches the navigator to that grid.
    /// </summary>
    void ShowResult()
    {
        mScrollPosition = GUILayout.BeginScrollView(mScrollPosition);

        foreach (GridItem item in mListResult)
        {
            if (GUILayout.Button(item.AssetName))
            {
                mInFind = false;
                SetGridItem(item);
            }
        }
        GUILayout.EndScrollView();
    }

    void SetGridItem(GridItem item)
    {
        mBlocking.enabled = false;
        mOverGrid = item.Grid;
        RefreshUI();
    }

    void Find()
    {
        mListResult.Clear();
        // Searches all active UIOverlappedGrid objects at click time, so the list reflects the
        // scene as it is then.
        UIOverlappedGrid[] allGrids = FindObjectsOfType(typeof(UIOverlappedGrid)) as UIOverlappedGrid[];
        foreach (UIOverlappedGrid grid in allGrids)
        {
            GridItem item = new GridItem();
            item.Grid = grid;
            item.AssetName = GetItemName(grid);
            mListResult.Add(item);
        }
        mInFind = mListResult.Count > 0;
    }

    /// <summary>
    /// Maps three known grid object names to fixed display labels; any other grid is listed under
    /// its object name.
    /// </summary>
    string GetItemName(UIOverlappedGrid grid)
    {
        string name = grid.gameObject.name;
        if (name.Equals("MallGoodsGrid")) return "商城";
        else if (name.Equals("ItemGrid")) return "背包";
        else if (name.Equals("LibraryGrid")) return "图鉴";
        else return name;
    }

    class GridItem
    {
        string mAssetName;
        UIOverlappedGrid mGrid;

        public GridItem() { }
        public string AssetName { get { return mAssetName; } set { mAssetName = value; } }
        public UIOverlappedGrid Grid { get { return mGrid; } set { mGrid = value; } }
    }
}

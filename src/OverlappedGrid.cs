/*
 * Wraps a UIOverlappedGrid as a paged list. RefreshGrid stores the items in InfoList as plain
 * objects and records an item controller and an optional page handler. It builds the grid on the
 * first call and re-initialises it on later calls. Cells read InfoList and ItemCtrl back from
 * here, register themselves through SetCurUnit and report paging through UpdatePageLabel. Arrow
 * clicks either page the grid directly or, in OnClickNext and OnClickPre, slide the current unit
 * first and page when the tween ends.
 */
using UnityEngine;
using LoveDance.Client.Common;
using System.Collections;
using System.Collections.Generic;

public class OverlappedGrid : MonoBehaviour {
    [SerializeField]
    private UIOverlappedGrid m_OverlappedGrid;
    [SerializeField]
    private UISprite m_LoadingAni;
    [SerializeField]
    private BoxCollider m_LoadingBlock;
    [SerializeField]
    private UILabel mLabelPage;
    [SerializeField]
    private GameObject m_ArrowPre;
    [SerializeField]
    private GameObject m_ArrowNext;
    [SerializeField]
    private BoxCollider m_ArrowPreBoxCollider;
    [SerializeField]
    private BoxCollider m_ArrowNextBoxCollider;

    /// <summary>
    /// Controller handed to every item; this class only stores it and returns it.
    /// </summary>
    private object m_ItemCtrl;
    private IUpdatePageHandler m_UpdatePageHandler;
    /// <summary>
    /// Set on the first RefreshGrid, so InitList runs once and later refreshes go through
    /// ReInitList.
    /// </summary>
    private bool mHasInited = false;
    TweenPosition m_TweenPos;

    private UIOverlappedCellImp m_Unit;
    private List<object> m_InfoList = new List<object>();
    /// <summary>
    /// Write-only switch that shows or hides the loading animation and the loading block collider
    /// together.
    /// </summary>
    public bool Loading
    {
        set 
        {
            if(m_LoadingAni != null)
            {
                m_LoadingAni.gameObject.SetActive(value); 
            }
            if(null != m_LoadingBlock)
            {
                m_LoadingBlock.gameObject.SetActive(value);
            }
         
        }
    }

    public List<object> InfoList
    {
        get 
        {
            return m_InfoList;
        }
    }

    public object ItemCtrl
    {
        get { return m_ItemCtrl; }
    }

    public UIOverlappedGrid Grid
    {
        get 
        {
            return m_OverlappedGrid;
        }
    }

    public UIOverlappedCellImp Unit
    {
        get { return m_Unit; }
    }

    void Awake()
    {
        Loading = false;
    }

    /// <summary>
    /// If itemCtrl does not implement IUpdatePageHandler, the handler is null, and page changes
    /// then update only the label and the arrows.
    /// </summary>
    public void RefreshGrid<T>(IList<T> infoList, object itemCtrl = null)
    {
        // The item controller is also the page handler when it is one.
        RefreshGrid(infoList, itemCtrl, itemCtrl as IUpdatePageHandler);
    }

    public void RefreshGrid<T>(T[] infoArr, object itemCtrl, IUpdatePageHandler updatePageHandler)
    {
        RefreshGrid(infoArr, itemCtrl, updatePageHandler, StoreNewGoodsList);
    }

    public void RefreshGrid<T>(IList<T> infoList, object itemCtrl, IUpdatePageHandler updatePageHandler)
    {
        RefreshGrid(infoList, itemCtrl, updatePageHandler, StoreNewGoodsList);
    }

    /// <summary>
    /// Shared path for the public overloads: T is the whole list or array type, and storeFunc is
    /// the matching StoreNewGoodsList overload. Items are stored before the grid is (re)initialised
    /// because cells read InfoList when they are selected.
    /// </summary>
    private void RefreshGrid<T>(T infoList, object itemCtrl, IUpdatePageHandler updatePageHandler, Callback<T> storeFunc)
    {
        m_ItemCtrl = itemCtrl;
        m_UpdatePageHandler = updatePageHandler;

        if (storeFunc != null)
        {
            storeFunc(infoList);
        }

        if (mHasInited == false)
        {
            mHasInited = true;
            InitList(2);
        }
        else
        {
            ReInitList();
        }
    }

    public void RefreshState()
    {
        if(m_Unit != null)
        {
            m_Unit.RefreshState();
        }
    }

    public void RefreshState(int index)
    {
        if(m_Unit != null)
        {
            m_Unit.RefreshState(index);
        }
    }

    public void UpdatePageLabel(int curPage, int totalPage)
    {
        if (m_UpdatePageHandler != null)
        {
            m_UpdatePageHandler.OnUpdatePage(curPage, totalPage);
        }
        if (mLabelPage != null)
        {
            // curPage is zero-based while the label is one-based: curPage 0 of 3 shows "1/3",
            // hides the previous arrow and shows the next arrow.
            mLabelPage.text = string.Format("{0}/{1}", (curPage + 1), totalPage);
        }
        if (m_ArrowPre != null)
        {
            bool bPre = curPage > 0;
            m_ArrowPre.SetActive(bPre);
        }
        if (m_ArrowNext != null)
        {
            // On the last page, for example curPage 2 of 3, the test 3 < 3 is false, so the next
            // arrow hides; with totalPage 0 both arrows hide.
            bool bNext = (curPage + 1) < totalPage;
            m_ArrowNext.SetActive(bNext);
        }
    }

    private void InitList(int nPage)
    {
        m_OverlappedGrid.InitGrid(nPage);
    }

    private void ReInitList()
    {
        m_OverlappedGrid.ReInitGrid();
    }

    /// <summary>
    /// Replaces InfoList with the latest items, each stored as an object; a null list leaves
    /// InfoList empty.
    /// </summary>
    private void StoreNewGoodsList<T>(IList<T> infoList)
    {
        // save for init later
        m_InfoList.Clear();

        List<object> infoTmp = new List<object>();
        for (int i = 0, count = null != infoList ? infoList.Count : 0; i < count; ++i)
        {
            infoTmp.Add(infoList[i]);
        }
        m_InfoList.AddRange(infoTmp);
    }

    private void StoreNewGoodsList<T>(T[] infoList)
    {
        // save for init later
        m_InfoList.Clear();

        List<object> infoTmp = new List<object>();
        for (int i = 0, count = infoList.Length; i < count; ++i)
        {
            infoTmp.Add(infoList[i]);
        }
        m_InfoList.AddRange(infoTmp);
    }

    public void SetCurUnit(UIOverlappedCellImp cell)
    {
        m_Unit = cell;
    }

    //! \brief OverlappedGrid中对上一页的接口
    public void ShowPre()
    {
        if (null != m_OverlappedGrid)
        {
            m_OverlappedGrid.ShowPreviouse();
        }
    }

    //! \brief OverlappedGrid中对下一页的接口
    public void ShowNext()
    {
        if (m_OverlappedGrid != null)
        {
            m_OverlappedGrid.ShowNext();
        }
    }
    
    public void OnClickNextPageBtn()
    {
        ShowNext();
    }

    public void OnClickPrePageBtn()
    {
        ShowPre();
    }

    //! \brief OverlappedGrid中对页码显示的接口
    public void ShowPage(int page)
    {
        if (null != m_OverlappedGrid)
        {
            m_OverlappedGrid.ShowPage(page);
        }
    }

    /// <summary>
    /// Slides the current unit 170 units left over 0.2 seconds and pages forward in ShowNextPage
    /// when the tween ends. The arrow colliders stay disabled until then, so a second click cannot
    /// start another slide mid-tween. SetCurUnit must have been called first.
    /// </summary>
    void OnClickNext()
    {
        m_TweenPos = TweenPosition.Begin(m_Unit.gameObject, 0.2f,new Vector3(-170,0,0));
        m_TweenPos.onFinished = ShowNextPage;
        EnableArrowBoxCollider(false);
    }

    void OnClickPre()
    {
        m_TweenPos = TweenPosition.Begin(m_Unit.gameObject, 0.2f, new Vector3(170, 0, 0));
        m_TweenPos.onFinished = ShowPrePage;
        EnableArrowBoxCollider(false);
    }

    void ShowNextPage(UITweener tween)
    {
        m_OverlappedGrid.DragNext();
        m_OverlappedGrid.Press(false);
        EnableArrowBoxCollider(true);
    }

    void ShowPrePage(UITweener tween)
    {
        m_OverlappedGrid.DragPrevious();
        m_OverlappedGrid.Press(false);
        EnableArrowBoxCollider(true);
    }

    void EnableArrowBoxCollider(bool isEnable)
    {
        if (null != m_ArrowPreBoxCollider)
        {
            m_ArrowPreBoxCollider.enabled = isEnable;
        }
        if(null != m_ArrowNextBoxCollider)
        {
            m_ArrowNextBoxCollider.enabled = isEnable;
        }
    }
}

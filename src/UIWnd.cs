using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;

/// <summary>
/// Base of every window. UIMgr opens a window by its UIFlag and drives it: OnShowWnd with the data
/// it was opened with, OnRefreshWnd when UIMgr comes back to it after the window opened from it
/// closes, and OnHideWnd before it is hidden or closed. A window class names its own UIID; a plain
/// UIWnd keeps the flag UIMgr opened it by. Its NetObserver receives messages while it is enabled.
/// </summary>
public class UIWnd : NetMonoBehaviour
{
    private UIFlag m_UIID = UIFlag.none;
    private UIFlag m_PreWndID = UIFlag.none;
    private List<Callback> m_HideWndHandlers = new List<Callback>();
    private bool m_ReadyShow = false;

    public virtual UIFlag UIID
    {
        get { return m_UIID; }
    }

    public virtual UIType UIWndType
    {
        get { return UIType.Normal; }
    }

    /// <summary>
    /// The window UIMgr shows again when this one closes; none when it was opened from nowhere.
    /// </summary>
    public UIFlag PreWndID
    {
        get { return m_PreWndID; }
        set { m_PreWndID = value; }
    }

    /// <summary>
    /// Set by a window that fills itself over frames, once it is filled.
    /// </summary>
    public bool ReadyShow
    {
        get { return m_ReadyShow; }
        set { m_ReadyShow = value; }
    }

    /// <summary>
    /// UIMgr gives a window the flag it was opened by.
    /// </summary>
    public void SetUIID(UIFlag flag)
    {
        m_UIID = flag;
    }

    protected virtual void Awake()
    {
    }

    public virtual void OnShowWnd(WndData wndData)
    {
    }

    public virtual void OnRefreshWnd()
    {
    }

    /// <summary>
    /// Tells every hide handler, in the order they were added.
    /// </summary>
    public virtual void OnHideWnd()
    {
        for (int i = 0; i < m_HideWndHandlers.Count; ++i)
        {
            m_HideWndHandlers[i]();
        }
    }

    public void AddHideWndHanlder(Callback handler)
    {
        m_HideWndHandlers.Add(handler);
    }
}

/// <summary>
/// Holds an arbitrary payload for a window; callers cast ExData to the type they expect.
/// </summary>
public class WndData
{
    private object m_ExData;

    public WndData(object exData)
    {
        m_ExData = exData;
    }

    public object ExData
    {
        get { return m_ExData; }
    }
}

public abstract class UIWndEx : UIWnd
{
    UIBaseMgr m_UIBaseMgr;
    [SerializeField]
    protected UIBaseCreate[] m_AllBehaviors;

    protected override void Awake()
    {
        base.Awake();

        // The manager is built once with the behaviours present at Awake. Later changes to
        // m_AllBehaviors are not seen.
        m_UIBaseMgr = new UIBaseMgr(UIID, m_AllBehaviors);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        // 注册更新委托
        UIBaseMgr.AddMgr(m_UIBaseMgr);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Pairs with AddMgr in OnEnable, so a disabled window is never in the manager's update
        // list.
        UIBaseMgr.RemoveMgr(m_UIBaseMgr);
    }
}

/// <summary>
/// Every window deriving from this reports itself as a menu.
/// </summary>
public abstract class UIMenuWnd : UIWnd
{
    public override LoveDance.Client.Common.UIType UIWndType
    {
        get { return LoveDance.Client.Common.UIType.Menu; }
    }
}

using UnityEngine;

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

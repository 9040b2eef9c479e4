using LoveDance.Client.Common;

/// <summary>
/// The parts of one UIWndEx window, added while the window is enabled and removed when it is
/// disabled. The parts (UIBaseCreate) have nothing to update and no window derives from UIWndEx,
/// so a manager keeps nothing.
/// </summary>
public class UIBaseMgr
{
    public UIBaseMgr(UIFlag uiID, UIBaseCreate[] allBehaviors)
    {
    }

    public static void AddMgr(UIBaseMgr mgr)
    {
    }

    public static void RemoveMgr(UIBaseMgr mgr)
    {
    }
}

/*
 * Window whose go button opens the ui_mishu window with argument 5 and then closes itself; its
 * close handler just hands the window to UIMgr.
 */
using LoveDance.Client.Common;

public class ComebackLoginControl : UIWnd
{
    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_comebacklogin;
        }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
    }

    void OnClickGoToComeback() //点击去回归系统领取回归礼包
    {
        UIMgr.ShowUISync(UIFlag.ui_mishu, 5);
        OnClickClose();
    }

    void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}

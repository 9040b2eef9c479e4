/*
 * Drives the amusement room window. The first show starts the interaction on the window's
 * NetObserver; every show resets its view through InitWnd. Each frame, Update passes the frame
 * time on to the interaction.
 */
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 游乐园房间界面：和其他玩家的交互（AmusementUI_InteractMainCtrl）在这个界面上，
/// 它的消息由界面的NetObserver收，每帧随界面更新
/// </summary>
public class AmusementUI_Control : UIWnd
{
    /// <summary>
    /// 交互
    /// </summary>
    [SerializeField]
    private AmusementUI_InteractMainCtrl m_InteractMainCtrl;

    private bool m_InteractStarted = false;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_amusementroom; }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        // 交互的消息只登记一次，界面每次打开时重置交互的界面
        if (!m_InteractStarted)
        {
            m_InteractMainCtrl.OnStart(NetObserver);
            m_InteractStarted = true;
        }
        m_InteractMainCtrl.InitWnd();
    }

    void Update()
    {
        // Runs only while this component is active and enabled, and passes the seconds since the
        // last frame.
        m_InteractMainCtrl.OnUpdate(Time.deltaTime);
    }
}

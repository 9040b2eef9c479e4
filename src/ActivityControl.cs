using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Activity;

/// <summary>
/// The activity hall (ui_activity): its pictures of the activities on turn by themselves, and
/// clicking one opens the activity centre on that activity.
/// </summary>
public class ActivityControl : UIWnd
{
    [SerializeField]
    ActivityUI_PictureList m_PictureList;
    [SerializeField]
    ActivityUI_PictureSpotList m_PictureSpotList;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_activity; }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if (m_PictureSpotList != null)
        {
            m_PictureSpotList.InitPicSpotList();
        }
        if (m_PictureList != null)
        {
            m_PictureList.InitPictureList();
        }
    }

    /// <summary>
    /// The picture list sends the type (ActivityType) of the picture clicked.
    /// </summary>
    void OnClickPicture(byte actType)
    {
        if (AllActivityData.isOpened((ActivityType)actType))
        {
            ActCenWndParam param = new ActCenWndParam();
            param.m_ActType = actType;
            UIMgr.ShowUISync(UIFlag.ui_activitycenter, param, UIID);
        }
    }

    void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}

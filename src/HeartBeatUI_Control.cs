/*
 * Window for the heartbeat mode. On show it hides the listed objects and the children of the
 * others, then steps the match's InitMatch enumerator once per frame and sets ReadyShow when it
 * ends.
 */
using UnityEngine;
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Amusement;

public class HeartBeatUI_Control : UIWnd
{
    [SerializeField]
    private GameObject[] m_SelfNeedHide;
    [SerializeField]
    private GameObject[] m_ChildNeedHide;
    [SerializeField]
    private CMatchBase m_MatchBase;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_heartbeat; }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        //开始游戏的时候隐藏UI，以免因为屏幕自适应在游戏开始的时候露出一部分UI
        foreach (var hideGo in m_SelfNeedHide)
        {
            hideGo.SetActive(false);
        }

        foreach (var hideGo in m_ChildNeedHide)
        {
            foreach (Transform trans in hideGo.transform)
            {
                trans.gameObject.SetActive(false);
            }
        }

        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        var match = m_MatchBase.InitMatch(UIFlag.ui_heartbeat);

        // Values the inner enumerator yields are not waited on; it advances exactly one step per
        // frame.
        while(match.MoveNext())
        {
            yield return null;
        }
        ReadyShow = true;
    }
}

/*
 * Runs the drum match window. Showing it starts the match setup as a coroutine. It also hides each
 * listed object and the direct children of the other listed objects. Hiding it tells the match to
 * hide before the base window cleanup.
 */
using LoveDance.Client.Common;
using System.Collections;
using UnityEngine;

public class TaiguControl : UIWnd
{
    [SerializeField]
    private GameObject[] m_SelfNeedHide;
    [SerializeField]
    private GameObject[] m_ChildNeedHide;

    [SerializeField]
    private CMatchBase m_MatchBase;

    [SerializeField]
    private UIFlag m_UIFlag = UIFlag.ui_taigu;

    public override UIFlag UIID
    {
        get
        {
            return m_UIFlag;
        }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        StartCoroutine(Init());

        foreach (var p in m_SelfNeedHide)
        {
            if (p == null)
                continue;
            p.SetActive(false);
        }
        foreach (var p in m_ChildNeedHide)
        {
            if (p == null)
                continue;
            // Only the direct children are hidden; p itself stays active.
            foreach (Transform trans in p.transform)
            {
                if (trans == null)
                    continue;
                trans.gameObject.SetActive(false);
            }
        }
    }

    IEnumerator Init()
    {
        IEnumerator itor = m_MatchBase.InitMatch(m_UIFlag);
        // Advances the match setup one step per frame; a nested enumerator yielded by InitMatch is
        // only stepped past, not run.
        while (itor.MoveNext())
            yield return null;

        // Set only after every setup step has run.
        ReadyShow = true;
    }

    public override void OnHideWnd()
    {
        m_MatchBase.OnHideMatch();
        base.OnHideWnd();
    }
}

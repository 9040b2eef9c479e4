/*
 * Window for a child CG scene. In Awake it finds the ChildCGBehaviour on the current scene
 * behaviour and gives it the white widget. The close button asks that behaviour to finish the CG.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;

public class UIChildCGCtrl : UIWnd
{
    [SerializeField]
    private UIWidget m_White;
    private ChildCGBehaviour m_CGBehaviour;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_child_cg;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        SceneBehaviourBase cur = CSceneBehaviour.Current;
        // Null when there is no current scene behaviour or it lacks the component. An error is
        // then logged and the close button does nothing.
        m_CGBehaviour = cur != null ? cur.GetComponent<ChildCGBehaviour>() : null;
        if (m_CGBehaviour != null)
        {
            m_CGBehaviour.SetWhite(m_White);
        }
        else
        {
            Debug.LogError("UIChildCGCtrl.Awake m_CGBehaviour can not be null");
        }
    }

    void OnClickClose()
    {
        if (m_CGBehaviour != null)
        {
            m_CGBehaviour.FinishCG();
        }
    }
}

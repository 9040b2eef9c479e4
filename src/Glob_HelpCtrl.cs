/*
 * Shows and hides a help panel with a title, tip text and a blocking layer. Show moves the scroll
 * panel onto a dock point and, optionally, scales the content up with iTween. HideHelp stops the
 * tween, resets the scale and raises OnHideHelpGo.
 */
using System;

using UnityEngine;

public class Glob_HelpCtrl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Content;
    [SerializeField]
    private GameObject m_Blocking;
    [SerializeField]
    private UILabel m_LblHelpTitle;
    [SerializeField]
    private UILabel m_LblHelpTips;
    [SerializeField]
    private UIDraggablePanel m_DragPanel;
    [SerializeField]
    private Transform m_Dock;

    [SerializeField]
    private bool m_NeedTween = true;
    [SerializeField]
    private float m_TweenTime = 1.0f;
    [SerializeField]
    private Vector3 m_MinScale = Vector3.zero;
    [SerializeField]
    private Vector3 m_MaxScale = Vector3.zero;

    public Action OnHideHelpGo
    {
        get;set;
    }

    private void Awake()
    {
        //字体设置
        GlobalFunc.SetFont(gameObject);
        // Starting hidden also applies the minimum scale, so the first Show grows from it.
        // OnHideHelpGo fires here too if it is already assigned.
        HideHelp();
    }

    public void SetHelp(string helpTitle,string helpTips)
    {
        // A null argument keeps the label's current text.
        if(helpTips != null)
        {
            m_LblHelpTips.text = helpTips;
        }

        if (helpTitle != null)
        {
            m_LblHelpTitle.text = helpTitle;
        }
    }

    /// <summary>
    /// 弹出浮层
    /// </summary>
    public void Show()
    {
        m_Content.SetActive(true);
        m_Blocking.SetActive(true);

        if (m_DragPanel != null && m_Dock != null)
        {
            Vector3 tempStartPosition = m_DragPanel.cachedTransform.localPosition;
            Vector3 tempEndPosition = m_Dock.localPosition;
            // The relative move is the dock's local position minus the panel's: a panel at (0,
            // 100, 0) and a dock at (0, 0, 0) give (0, -100, 0), which puts the panel on the dock.
            Vector3 tempPos = tempEndPosition - tempStartPosition;
            m_DragPanel.MoveRelative(tempPos, false);
        }

        if (m_NeedTween)
        {
            iTween.ScaleTo(m_Content, m_MaxScale, m_TweenTime);
        }
    }

    /// <summary>
    /// 关闭浮层
    /// </summary>
    public void HideHelp()
    {
        if (m_NeedTween)
        {
            iTween.Stop(m_Content);
            m_Content.transform.localScale = m_MinScale;
        }
        m_Content.SetActive(false);
        m_Blocking.SetActive(false);

        if(OnHideHelpGo!=null)
        {
            OnHideHelpGo();
        }
    }

    private void OnHideHelp()
    {
        HideHelp();
    }
}

/*
 * A reusable yes/no box for one question at a time. Each Show variant first clears every callback,
 * data object and receiver, so only the callback pair from the latest call can fire. Closing
 * clears them again and hides the box.
 */
using UnityEngine;
using LoveDance.Client.Logic.Tips;

/// <summary>
/// The magic array's own confirm box: a text, yes and no, and a "don't ask again" box. On yes the
/// window that asked is told through SetNeedShowTips whether to ask the next time, then the yes
/// callback runs; on no, the no callback.
/// </summary>
public class MagicArray_TipsControl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_TipsLabel = null;
    [SerializeField]
    private UICheckbox m_NoMoreTipsChk = null;
    [SerializeField]
    private GameObject m_BtnYes = null;
    [SerializeField]
    private GameObject m_BtnNo = null;

    /// <summary>
    /// Two callback styles share the box. After a Show call only the pair that call set is
    /// non-null.
    /// </summary>
    private CallBKNoData m_YesNoData = null;
    private CallBKNoData m_NoNoData = null;
    private CallBKWithData m_YesWithData = null;
    private CallBKWithData m_NoWithData = null;
    private object m_YesData = null;
    private object m_NoData = null;
    private GameObject m_Receiver = null;

    public void ShowTipBoxNoData(string strTips, CallBKNoData yesCallback, CallBKNoData noCallback, GameObject receiver)
    {
        // Cleared first so callbacks left from an earlier box cannot fire alongside the new ones.
        ClearTipBox();
        m_YesNoData = yesCallback;
        m_NoNoData = noCallback;
        Show(strTips, receiver);
    }

    public void ShowTipBoxWithData(string strTips, CallBKWithData yesCallback, object yesData, CallBKWithData noCallback, object noData, GameObject receiver)
    {
        ClearTipBox();
        m_YesWithData = yesCallback;
        m_YesData = yesData;
        m_NoWithData = noCallback;
        m_NoData = noData;
        Show(strTips, receiver);
    }

    public void ClearTipBox()
    {
        m_YesNoData = null;
        m_NoNoData = null;
        m_YesWithData = null;
        m_NoWithData = null;
        m_YesData = null;
        m_NoData = null;
        m_Receiver = null;
    }

    void Show(string strTips, GameObject receiver)
    {
        m_Receiver = receiver;
        UIUtils.LabelShow(m_TipsLabel, strTips);
        if (m_NoMoreTipsChk != null)
        {
            // Reset on every show, so "don't ask again" has to be ticked anew each time.
            m_NoMoreTipsChk.isChecked = false;
        }
        gameObject.SetActive(true);
    }

    void OnClickYes()
    {
        // Copied into locals before Close clears the fields, so the callback still runs, and a
        // callback that reopens the box keeps its new callbacks.
        CallBKNoData yesNoData = m_YesNoData;
        CallBKWithData yesWithData = m_YesWithData;
        object yesData = m_YesData;
        if (m_Receiver != null)
        {
            // Sends true (keep asking) when there is no checkbox or it is unticked.
            // DontRequireReceiver means a receiver without that method raises no error.
            m_Receiver.SendMessage("SetNeedShowTips", m_NoMoreTipsChk == null || !m_NoMoreTipsChk.isChecked, SendMessageOptions.DontRequireReceiver);
        }
        Close();
        if (yesNoData != null)
        {
            yesNoData();
        }
        if (yesWithData != null)
        {
            yesWithData(yesData);
        }
    }

    void OnClickNo()
    {
        CallBKNoData noNoData = m_NoNoData;
        CallBKWithData noWithData = m_NoWithData;
        object noData = m_NoData;
        // Closed before the callbacks run, as on yes, so a no callback may show the box again.
        Close();
        if (noNoData != null)
        {
            noNoData();
        }
        if (noWithData != null)
        {
            noWithData(noData);
        }
    }

    void Close()
    {
        ClearTipBox();
        gameObject.SetActive(false);
    }
}

/*
 * Yes/No prompt with an optional countdown. InitUIView shows the object, fills the labels and
 * stores the callback. A button press or the end of the countdown passes the answer to the
 * callback and hides the object. The No label is a format string that is redrawn with the
 * remaining seconds.
 */
using UnityEngine;
using LoveDance.Client.Loader;
using LoveDance.Client.Common;

public class AmusementUI_InteractAccept : MonoBehaviour 
{
    [SerializeField]
    private UILabel m_LabelYes = null;
    [SerializeField]
    private UILabel m_LabelNo = null;
    [SerializeField]
    private UILabel m_LabelTitle = null;
    [SerializeField]
    private UILabel m_LabelContent = null;

    private Callback<bool> m_PressCallback = null;
    private bool m_IsShowCountDownTime = false;
    private string m_NoTips = "";
    private float m_IntervalDuration = 0;
    private float m_Interval = 0.0f;
    
    /// <summary>
    /// Counts whole seconds from frame time; with countDownTime 3 the label shows 2, 1, 0, and at 0
    /// the callback receives false. The fraction past each second is dropped when m_Interval
    /// resets.
    /// </summary>
    void Update()
    {
        if (m_IsShowCountDownTime)
        {
            m_Interval += Time.deltaTime;
            if (m_Interval >= 1)
            {
                m_IntervalDuration--;
                m_Interval = 0f;
                m_LabelNo.text = string.Format(m_NoTips, m_IntervalDuration);
                if (m_IntervalDuration <= 0)
                {
                    ReturnCallBack(false);
                    m_IsShowCountDownTime = false;
                }
            }
        }
    }

    /// <summary>
    /// notips needs a {0} slot for the remaining seconds. The title label is not set here.
    /// </summary>
    public void InitUIView(string yesTips, string notips, string content, bool isShowCountDown,float countDownTime, Callback<bool> callback)
    {
        this.gameObject.SetActive(true);
        m_LabelYes.text = yesTips;
        m_NoTips = notips;
        m_LabelContent.text = content;
        m_IsShowCountDownTime = isShowCountDown;
        m_IntervalDuration = countDownTime;
        m_LabelNo.text = string.Format(m_NoTips, countDownTime);
        m_PressCallback = callback;
    }

    private void ReturnCallBack(bool value)
    {
        if (null != m_PressCallback)
        {
            m_PressCallback(value);
        }

        // Hiding the object also stops Update, which ends the countdown after a button press.
        this.gameObject.SetActive(false);
    }

    #region Events
    void OnClickNo()
    {
        ReturnCallBack(false);
    }

    void OnClickYes()
    {
        ReturnCallBack(true);
    }
    #endregion
}

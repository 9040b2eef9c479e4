/*
 * Percent label and fill sprite that animate added progress. AddProgress queues an amount, and
 * Update drains it at a rate that fills one full bar in m_FillTime seconds, wrapping to the start
 * after each full bar. InitProgress must set a full count before anything is shown, because every
 * refresh divides by it.
 */
using UnityEngine;

/// <summary>
/// 进度条（渐变）
/// </summary>
public class UIProgressWithText : MonoBehaviour 
{
    [SerializeField]
    private UILabel m_LabelValue;
    [SerializeField]
    private UISprite m_SpriteProgress;
    private float m_CurCount;
    private float m_FullCount;
    private float m_AddCount;
    [SerializeField]
    private float m_FillTime = 1f;

    void Update()
    {
        if (m_FillTime > 0 && m_AddCount > 0)
        {
            // Example: full count 10 and fill time 1 s at 60 fps gives about 0.167 per frame,
            // capped by what is still queued.
            float deltaCount = Time.deltaTime * m_FullCount / m_FillTime;
            // Overflow is removed only on the following frame, so a bar that passes full shows
            // 100% for one frame before restarting.
            if (m_CurCount > m_FullCount)
            {
                m_CurCount -= m_FullCount;
            }
            if (deltaCount > m_AddCount)
            {
                deltaCount = m_AddCount;
            }
            m_CurCount += deltaCount;
            this.RefreshCount();
            m_AddCount -= deltaCount;
        }
    }

    /// <summary>
    /// 进度条填充
    /// </summary>
    /// <param name="curCount">当前份数</param>
    /// <param name="fullCount">总份数</param>
    public void InitProgress(float curCount, float fullCount)
    {
        m_CurCount = curCount;
        m_FullCount = fullCount;
        this.RefreshCount();
    }

    /// <summary>
    /// 进度条累加
    /// </summary>
    /// <param name="count">增加份数</param>
    public void AddProgress(float count)
    {
        // With no fill time the amount is applied at once and whole bars are removed. Example:
        // full 10, current 8, add 5 gives 13 − 10 = 3, shown as 30%.
        if (m_FillTime > 0)
        {
            m_AddCount += count;
        }
        else
        {
            m_CurCount += count;
            m_CurCount -= (int)(m_CurCount / m_FullCount) * m_FullCount;
            this.RefreshCount();
        }
    }


    private void RefreshCount()
    {
        float curProgress = Mathf.Clamp01(m_CurCount / m_FullCount);
        if (m_LabelValue != null)
        {
            // Truncates toward zero, so a progress of 0.999 shows 99%.
            m_LabelValue.text = ((int)(curProgress *100)).ToString() + "%";
        }
        if (m_SpriteProgress != null)
        {
            m_SpriteProgress.fillAmount = curProgress;
        }
    }
}

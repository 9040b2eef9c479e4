/*
 * Counts a time in seconds down as OnUpdate feeds it elapsed time, and invokes the callback once
 * when it reaches zero.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 倒计时：OnReset开始计时，OnUpdate推进，时间到时回调一次并停止
    /// </summary>
    public class CountDownStruct
    {
        private float m_Remain = 0f;
        private bool m_IsStart = false;
        private Callback m_OnFinish = null;

        public bool IsStart
        {
            get { return m_IsStart; }
        }

        public void OnReset(float time, Callback onFinish)
        {
            m_Remain = time;
            m_OnFinish = onFinish;
            m_IsStart = true;
        }

        public void OnUpdate(float deltaTime)
        {
            if (!m_IsStart)
            {
                return;
            }
            // Overshoot is dropped: from 1 second, steps of 0.4 leave 0.6, then 0.2, then -0.2,
            // which fires the callback.
            m_Remain -= deltaTime;
            if (m_Remain <= 0f)
            {
                m_IsStart = false;
                Callback onFinish = m_OnFinish;
                // The state is cleared before the call so the callback can start a new countdown
                // with OnReset without it being undone.
                m_OnFinish = null;
                if (onFinish != null)
                {
                    onFinish();
                }
            }
        }
    }
}

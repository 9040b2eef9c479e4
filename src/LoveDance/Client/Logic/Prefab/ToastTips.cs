/*
 * Shows one text at a time on a label for m_ShowTime seconds and queues texts that must wait their
 * turn. m_Current is non-null while a toast is on screen. Each frame, Update checks whether its
 * time is up, then either shows the next queued text or hides the label.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LoveDance.Client.Logic.Prefab
{
    /// <summary>
    /// 屏幕上短暂显示的提示：ShowToast替换当前的提示，ShowToastMulti排队依次显示
    /// </summary>
    public class ToastTips : MonoBehaviour
    {
        /// <summary>
        /// 每条提示显示的秒数
        /// </summary>
        public float m_ShowTime = 2f;

        [SerializeField]
        private UILabel m_Label = null;

        private Queue<string> m_Waiting = new Queue<string>();
        private string m_Current = null;
        private float m_CurrentEnd = 0f;

        public void ShowToast(string text)
        {
            // Clearing the queue leaves this text as the only one pending, and Show cuts off the
            // current toast at once.
            m_Waiting.Clear();
            Show(text);
        }

        public void ShowToastMulti(string text)
        {
            if (m_Current == null)
            {
                Show(text);
            }
            else
            {
                m_Waiting.Enqueue(text);
            }
        }

        private void Show(string text)
        {
            m_Current = text;
            // Uses Time.time, which is scaled game time. For example, a toast shown at 10.0 with 2
            // seconds ends at 12.0.
            m_CurrentEnd = Time.time + m_ShowTime;
            if (m_Label != null)
            {
                m_Label.text = text;
                m_Label.gameObject.SetActive(true);
            }
        }

        void Update()
        {
            if (m_Current != null && Time.time >= m_CurrentEnd)
            {
                if (m_Waiting.Count > 0)
                {
                    // Each queued text gets its full display time, counted from the moment it is
                    // shown.
                    Show(m_Waiting.Dequeue());
                }
                else
                {
                    m_Current = null;
                    if (m_Label != null)
                    {
                        m_Label.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}

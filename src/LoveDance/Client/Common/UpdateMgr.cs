/*
 * A per-second ticker: registered callbacks run once each time GameUnixTime.Now changes, and each
 * receives the new value. A registration starts one coroutine on the main coroutine host if none
 * is running. The coroutine checks the time every frame and ends once the list is empty, clearing
 * m_Running so that the next registration starts it again.
 */
using System.Collections;
using System.Collections.Generic;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 每秒一次的更新：登记的回调在每个新的秒收到当前的GameUnixTime
    /// </summary>
    public class UpdateMgr : InstanceBase<UpdateMgr>
    {
        private List<Callback<uint>> m_PerSecond = new List<Callback<uint>>();
        private bool m_Running = false;

        public void RegisterUpdatePerSecond(Callback<uint> callback)
        {
            // Null and duplicate callbacks are skipped, so each callback runs at most once per
            // tick.
            if (callback != null && !m_PerSecond.Contains(callback))
            {
                m_PerSecond.Add(callback);
            }
            // This runs even when nothing was added, for example on a null callback; the coroutine
            // then finds an empty list and ends at once.
            if (!m_Running)
            {
                m_Running = true;
                MainCoroutine.mainCoroutine.StartCoroutine(Tick());
            }
        }

        public void UnRegisterUpdatePerSecond(Callback<uint> callback)
        {
            m_PerSecond.Remove(callback);
        }

        private IEnumerator Tick()
        {
            // last starts at the current second, so the first call comes at the next change of
            // second rather than at once.
            uint last = GameUnixTime.Now;
            while (m_PerSecond.Count > 0)
            {
                yield return null;
                uint now = GameUnixTime.Now;
                if (now != last)
                {
                    last = now;
                    // The loop runs over a copy, so callbacks can register or unregister while it
                    // runs without breaking the iteration.
                    Callback<uint>[] callbacks = m_PerSecond.ToArray();
                    for (int i = 0; i < callbacks.Length; i++)
                    {
                        callbacks[i](now);
                    }
                }
            }
            m_Running = false;
        }
    }
}

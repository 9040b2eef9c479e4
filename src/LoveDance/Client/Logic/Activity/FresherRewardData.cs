using System.Collections.Generic;

namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// The seven-day reward for new players: whether it runs and which days' rewards are ready but
    /// not taken.
    /// </summary>
    public class FresherRewardData
    {
        public bool m_bIsOpen = false;
        public List<bool> m_UnReceived = new List<bool>();

        public int UnReceivedFresherRewardCount()
        {
            int count = 0;
            for (int i = 0; i < m_UnReceived.Count; ++i)
            {
                if (m_UnReceived[i])
                {
                    ++count;
                }
            }
            return count;
        }
    }
}

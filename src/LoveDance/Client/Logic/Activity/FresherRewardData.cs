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

        /// <summary>
        /// The day of the seven the player is on, from 0.
        /// </summary>
        public int m_CurrentDay = 0;

        /// <summary>
        /// A day whose reward is ready and not taken is UnReceived; a day the list does not hold
        /// has no reward to take.
        /// </summary>
        public FresherRewardState GetStateById(int day)
        {
            if (day < 0 || day >= m_UnReceived.Count)
            {
                return FresherRewardState.None;
            }
            return m_UnReceived[day] ? FresherRewardState.UnReceived : FresherRewardState.Received;
        }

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

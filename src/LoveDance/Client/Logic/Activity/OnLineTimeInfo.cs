using System.Collections.Generic;
using LoveDance.Client.Network.Activity;

namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// The online-time reward activity: whether it runs, which reward step the player is on, and
    /// the seconds left until that reward can be taken, and its steps.
    /// </summary>
    public class OnLineTimeInfo
    {
        public bool m_ActivityOpen = false;
        public int m_CurIndex = 0;
        public float m_CurTimeRemain = 0f;
        public List<OnLineTimeItem> m_ListOnLineTimeItem = new List<OnLineTimeItem>();

        public bool CanGetReward()
        {
            return m_CurTimeRemain <= 0f;
        }
    }
}

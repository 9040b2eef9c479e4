using System.Collections.Generic;
using LoveDance.Client.Network;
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

        /// <summary>
        /// Reads the step the player is on, the seconds left until its reward, then a ushort count
        /// of steps, each as OnLineTimeItem reads itself. The activity is on once it is read.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_ActivityOpen = true;
            m_CurIndex = DataIn.GetInt();
            m_CurTimeRemain = DataIn.GetUInt();
            m_ListOnLineTimeItem.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                OnLineTimeItem item = new OnLineTimeItem();
                item.doDecode(DataIn);
                m_ListOnLineTimeItem.Add(item);
            }
        }
    }
}

using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The invite-and-share activity: its texts, its time (an end of -1 means no end), how many
    /// players the player has invited, and its rewards.
    /// </summary>
    public class OldUserInviteShareInfo
    {
        public string m_strActivityTitle = string.Empty;
        public string m_strActivityContent = string.Empty;
        public int m_nBeginTime;
        public int m_nEndTime;
        public int m_nHasInviteCount;
        public List<OldUserInviteShareReward> m_listInviteShareReward = new List<OldUserInviteShareReward>();

        /// <summary>
        /// Reads title, text, begin and end (seconds since 1970, -1 no end), the players invited,
        /// then a ushort count of rewards, each as OldUserInviteShareReward reads itself.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_strActivityTitle = DataIn.GetPerfixString();
            m_strActivityContent = DataIn.GetPerfixString();
            m_nBeginTime = DataIn.GetInt();
            m_nEndTime = DataIn.GetInt();
            m_nHasInviteCount = DataIn.GetInt();
            m_listInviteShareReward.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                OldUserInviteShareReward reward = new OldUserInviteShareReward();
                reward.doDecode(DataIn);
                m_listInviteShareReward.Add(reward);
            }
        }
    }
}

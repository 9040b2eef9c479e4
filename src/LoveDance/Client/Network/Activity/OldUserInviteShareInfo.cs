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
    }
}

namespace LoveDance.Client.Logic.VIP
{
    /// <summary>
    /// What a VIP level adds: the extra chances (in percent) of a star level up and of its critical.
    /// </summary>
    public class CVIPPrivilegeInfo
    {
        public int m_StarLevelUpSuccessPR = 0;
        public int m_StarLevelUpCriticalPR = 0;
    }
}

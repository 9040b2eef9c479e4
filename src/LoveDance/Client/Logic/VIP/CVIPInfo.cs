namespace LoveDance.Client.Logic.VIP
{
    /// <summary>
    /// The main player's VIP state: whether the VIP is in force, its level, and whether a growth
    /// reward waits.
    /// </summary>
    public class CVIPInfo
    {
        public bool m_bValid = false;
        public byte m_nLevel = 0;
        public bool m_bCanGetGrowth = false;
    }
}

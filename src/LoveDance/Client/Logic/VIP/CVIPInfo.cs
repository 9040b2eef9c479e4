namespace LoveDance.Client.Logic.VIP
{
    /// <summary>
    /// The main player's VIP state: whether the VIP is in force, and whether a growth reward waits.
    /// </summary>
    public class CVIPInfo
    {
        public bool m_bValid = false;
        public bool m_bCanGetGrowth = false;
        public byte m_nLevel = 0;
    }
}

namespace LoveDance.Client.Network.Medal
{
    /// <summary>
    /// One medal the server describes, by its id.
    /// </summary>
    public class MedalInfo
    {
        public int m_nID;
    }
}

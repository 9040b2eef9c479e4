namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// One player taking part in a bump, by role id.
    /// </summary>
    public class AmusementCollisionInfo
    {
        public uint m_RoleId;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
        }
    }
}

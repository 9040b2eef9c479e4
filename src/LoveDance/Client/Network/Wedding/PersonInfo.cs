namespace LoveDance.Client.Network.Wedding
{
    /// <summary>
    /// Another player's look, as the server sends it for showing their model. Wire order: role
    /// id, name, sex, skin, then the item and gene blocks (each a length-prefixed byte block; an
    /// empty block leaves its buffer null).
    /// </summary>
    public class PersonInfo
    {
        public uint m_nRoleId;
        public string m_roleName = string.Empty;
        public byte m_cSex;
        public byte m_cSkin;
        public NetReadBuffer m_ItemPacket;
        public NetReadBuffer m_GenePacket;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleId = DataIn.GetUInt();
            m_roleName = DataIn.GetPerfixString();
            m_cSex = DataIn.GetByte();
            m_cSkin = DataIn.GetByte();
            byte[] itemBuffer = DataIn.GetFixLenBytes();
            if (itemBuffer != null)
            {
                m_ItemPacket = new NetReadBuffer(itemBuffer);
            }
            byte[] geneBuffer = DataIn.GetFixLenBytes();
            if (geneBuffer != null)
            {
                m_GenePacket = new NetReadBuffer(geneBuffer);
            }
        }
    }
}

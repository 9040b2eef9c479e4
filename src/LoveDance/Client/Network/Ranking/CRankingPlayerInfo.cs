namespace LoveDance.Client.Network.Ranking
{
    /// <summary>
    /// One person of a ranking entry, enough to build their model. Wire order: role id, name, sex,
    /// skin, VIP flag, VIP level, transform id, then the item and gene blocks (each a
    /// length-prefixed byte block; an empty block leaves its buffer null). ItemJson is the look
    /// as the global ranking's web reply gives it, not on the wire.
    /// </summary>
    public class CRankingPlayerInfo : IDoDecode
    {
        public uint RoleId;
        public string Name = string.Empty;
        public byte Sex;
        public byte Skin;
        public bool IsVIP;
        public ushort VIPLevel;
        public ushort TransformId;
        public NetReadBuffer ItemPacket;
        public NetReadBuffer GenePacket;
        public string ItemJson;

        public void doDecode(NetReadBuffer DataIn)
        {
            RoleId = DataIn.GetUInt();
            Name = DataIn.GetPerfixString();
            Sex = DataIn.GetByte();
            Skin = DataIn.GetByte();
            IsVIP = DataIn.GetBool();
            VIPLevel = DataIn.GetUShort();
            TransformId = DataIn.GetUShort();
            byte[] itemBuffer = DataIn.GetFixLenBytes();
            if (itemBuffer != null)
            {
                ItemPacket = new NetReadBuffer(itemBuffer);
            }
            byte[] geneBuffer = DataIn.GetFixLenBytes();
            if (geneBuffer != null)
            {
                GenePacket = new NetReadBuffer(geneBuffer);
            }
        }
    }
}

namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// An item a quest gives: item id uint, count ushort, valid time int.
    /// </summary>
    public class CQuestItem
    {
        public uint ItemID;
        public ushort QuantityRequired;
        public int ValidTime;
        public bool m_IsVIP;

        public void Load(XQFileStream xFs)
        {
            ItemID = xFs.ReadUInt();
            QuantityRequired = xFs.ReadUShort();
            ValidTime = xFs.ReadInt();
        }
    }
}

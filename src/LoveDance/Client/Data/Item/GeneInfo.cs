namespace LoveDance.Client.Data.Item
{
    /// <summary>
    /// One gene of an item in the item table: its id and its two parameters, whose meaning the gene
    /// id gives (for a box, the kind and the duration).
    /// </summary>
    public class GeneInfo
    {
        public ushort m_nGeneID;
        public int m_nParam1;
        public int m_nParam2;
    }
}

/*
 * Rebuilds a role's genes from a network buffer: a ushort count followed by that many genes. Each
 * gene is decoded by GeneData and stored by its ID.
 */
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Gene;

namespace LoveDance.Client.Logic.Role
{
    /// <summary>
    /// 角色身上的基因（附加效果），按基因ID
    /// </summary>
    public class PlayerGene
    {
        private Dictionary<ushort, GeneData> m_AllGene = new Dictionary<ushort, GeneData>();

        /// <summary>
        /// 从服务器的基因数据建立：基因个数，然后每个基因
        /// </summary>
        public void DoDecode(NetReadBuffer DataIn)
        {
            m_AllGene.Clear();
            if (DataIn == null)
            {
                return;
            }
            ushort count = DataIn.GetUShort();
            for (ushort i = 0; i < count; i++)
            {
                GeneData gene = new GeneData();
                gene.doDecode(DataIn);
                // A later gene with the same ID replaces an earlier one, so the dictionary can
                // hold fewer entries than the count read.
                m_AllGene[gene.nGeneID] = gene;
            }
        }

        public Dictionary<ushort, GeneData> AllGene
        {
            get { return m_AllGene; }
        }
    }
}

using System.Collections.Generic;

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// One reward a magic array level may give: the items it may be (a ushort count of item ids),
    /// then its count and matune.
    /// </summary>
    public class MagicArrayPreviewItem : IDoDecode
    {
        public List<uint> m_listPreviewIds = new List<uint>();
        public ushort m_nCount;
        public int m_nMatune;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_listPreviewIds = DataIn.GetList(NetReadBuffer.GetUInt);
            m_nCount = DataIn.GetUShort();
            m_nMatune = DataIn.GetInt();
        }
    }
}

/*
 * One cloth decompose config entry, decoded in order: the effect level, the cloth part as an int
 * cast to ItemCloth_Type, then the low and high debris lists built by GetItemBriefs from the same
 * buffer.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.ClothDecompose
{
    public class CClothDecomposeConfig : IDoDecode
    {
        public int m_nEffectLv;
        public ItemCloth_Type m_nClothPart;
        public IItemBriefInfo[] m_listLowDebris; 
        public IItemBriefInfo[] m_listHighDebris;

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nEffectLv = DataIn.GetInt();
                m_nClothPart = (ItemCloth_Type)DataIn.GetInt();
                m_listLowDebris = GetItemBriefs(DataIn);
                m_listHighDebris = GetItemBriefs(DataIn);
            }
        }
        private IItemBriefInfo[] GetItemBriefs(NetReadBuffer buffer)
        {
            IItemBriefInfo[] arrayResult = null;
           
            if (buffer != null)
            {
                // Reads a ushort count and sizes the array to it, then fills each slot with a
                // decoded RewardItemElem held as IItemBriefInfo; a count of 0 gives an empty
                // array, and a null buffer gives null.
                ushort nCount = buffer.GetUShort();
                arrayResult = new IItemBriefInfo[nCount];
                RewardItemElem pDebris = null;
                for (int i = 0; i < nCount; i++)
                {
                    pDebris = new RewardItemElem();
                    pDebris.doDecode(buffer);
                    arrayResult[i] = pDebris;
                }
            }
            return arrayResult;
        }
    }
}

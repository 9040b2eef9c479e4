/*
 * Tracks experience-card state: the item types already tried and a used-time counter. doDecode
 * fills them from a ushort count, that many uint item types and a trailing ushort, and HasUsedItem
 * searches the list.
 */
using System.Collections.Generic;


namespace LoveDance.Client.Network.Experience
{
    public class ExperienceCardInfo
    {
        public ushort m_HasUsedTime = 0; 
        public List<uint> m_ListExperiencedItem = new List<uint>();

        public ExperienceCardInfo()
        {

        }

        public void doDecode(NetReadBuffer DataIn)
        {
            // A count of 0 skips the loop, so only the trailing counter is read.
            ushort num = DataIn.GetUShort();

            var tmpItemType = (uint) 0; 
            for (int i = 0; i < num; ++i)
            {
                tmpItemType = DataIn.GetUInt();
                // Appends without clearing; ClearData is what empties the list and resets the
                // counter.
                AddItem(tmpItemType);
            }
		    m_HasUsedTime = DataIn.GetUShort(); 
        }

        public void AddItem(uint itemType)
        {
            m_ListExperiencedItem.Add(itemType);
        }

        public void ClearData()
        {
            m_ListExperiencedItem.Clear();
            m_HasUsedTime = 0;
        }

        public bool HasUsedItem(uint itemType)
        {
            if (m_ListExperiencedItem != null)
            {
                // Linear scan over the list; a null list returns false.
                for (int i = 0; i < m_ListExperiencedItem.Count; ++i)
                {
                    if (m_ListExperiencedItem[i] == itemType)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}

/*
 * Reads one agent outfit record from the table stream: a uint id, then a ushort count of pairs,
 * each made of a part byte cast to ItemCloth_Type and the uint item id worn on that part.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// An agent's outfit: an id, then a ushort count of (part byte, item uint) pairs.
    /// </summary>
    public class CStarShowAgentClothInfo : IStaticDataBase
    {
        private uint m_ID;
        private Dictionary<ItemCloth_Type, uint> m_ClothDic = new Dictionary<ItemCloth_Type, uint>();

        public uint ID
        {
            get { return m_ID; }
        }

        public Dictionary<ItemCloth_Type, uint> ClothDic
        {
            get { return m_ClothDic; }
        }

        public bool Load(XQFileStream file)
        {
            // Returns false before reading anything when the stream is null or not open.
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_ID = file.ReadUInt();
            ushort count = file.ReadUShort();
            for (int i = 0; i < count; i++)
            {
                ItemCloth_Type part = (ItemCloth_Type)file.ReadByte();
                // This is an indexer assignment, so when a part repeats within a record the last
                // item wins; for example, the pairs (3, 100) and (3, 200) leave 200.
                m_ClothDic[part] = file.ReadUInt();
            }
            return true;
        }
    }
}

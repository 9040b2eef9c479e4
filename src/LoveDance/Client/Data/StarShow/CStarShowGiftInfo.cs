/*
 * Reads one gift record: the gift item id as a uint, then the favor level as one byte.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// A gift item and the favor level it reaches.
    /// </summary>
    public class CStarShowGiftInfo : IStaticDataBase
    {
        private uint m_ID;

        public uint ID
        {
            get { return m_ID; }
        }

        public byte FavorLevel { get; private set; }

        public bool Load(XQFileStream file)
        {
            // Returns false, with nothing read, when the stream is null or not open.
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_ID = file.ReadUInt();
            FavorLevel = file.ReadByte();
            return true;
        }
    }
}

/*
 * Reads one level-up row: the level as a single byte, widened into the uint ID, then the
 * experience needed as a uint.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// The experience a level needs to go up.
    /// </summary>
    public class CStarShowLevelUpInfo : IStaticDataBase
    {
        private uint m_ID;

        public uint ID
        {
            get { return m_ID; }
        }

        public uint Exp { get; private set; }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            // Only one byte is read here, so the id always lies in 0–255 even though ID is a uint.
            m_ID = file.ReadByte();
            Exp = file.ReadUInt();
            return true;
        }
    }
}

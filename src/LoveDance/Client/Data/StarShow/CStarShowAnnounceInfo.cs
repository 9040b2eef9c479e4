/*
 * Reads an announcement's id and title from a table stream; Load returns false without reading
 * when the stream is null or closed.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// An announcement shown after a gift: its id and title.
    /// </summary>
    public class CStarShowAnnounceInfo : IStaticDataBase
    {
        private uint m_ID;

        public uint ID
        {
            get { return m_ID; }
        }

        public string Title { get; private set; }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            // The id is stored as a ushort and widened to uint, so it never exceeds 65535.
            m_ID = file.ReadUShort();
            Title = file.ReadString();
            return true;
        }
    }
}

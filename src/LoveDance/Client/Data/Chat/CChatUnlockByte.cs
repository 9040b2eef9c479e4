/*
 * Unlock condition whose only data is one byte read from the stream, shown to the player as that
 * number.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// byte
    /// </summary>
    public class CChatUnlockByte : ISkinUnlock
    {
        private byte m_Value;
        private string[] m_TipsCache = null;

        public CChatUnlockByte()
        {
        }

        public ChatUnlockType Key
        {
            get;
            set;
        }

        public string[] Tips
        {
            // Built on first read and kept: slot 0 stays null and slot 1 holds the byte as decimal
            // text, so 5 gives "5".
            get
            {
                if (m_TipsCache == null)
                {
                    m_TipsCache = new string[] 
                    {
                        null,
                        m_Value.ToString()
                    };
                }
                return m_TipsCache;
            }
        }

        /// <summary>
        /// Valid once Key holds any type other than None; the factory sets Key when it creates the
        /// object.
        /// </summary>
        public bool IsDataValid 
        {
            get { return Key != ChatUnlockType.None; }
        }

        public bool Load(XQFileStream file)
        {
            if(file != null && file.IsOpen())
            {
                m_Value = file.ReadByte();
                return true;
            }
            return false;
        }

    }

}

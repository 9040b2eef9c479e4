/*
 * Unlock condition that holds one ushort read from the stream and shows it as decimal text.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// ushort解锁条件
    /// </summary>
    public class CChatUnlockUShort : ISkinUnlock
    {
        private ushort m_Value;
        private string[] m_TipsCache = null;

        public CChatUnlockUShort()
        {
        }

        public ChatUnlockType Key
        {
            get;
            set;
        }

        public string[] Tips
        {
            // Cached on first read as a two-slot array: slot 0 is null and slot 1 is the number,
            // so 300 gives "300".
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

        public bool IsDataValid
        {
            // True once the factory has set Key to any type other than None.
            get { return Key != ChatUnlockType.None; }
        }

        public bool Load(XQFileStream file)
        {
            if(file != null && file.IsOpen())
            {
                m_Value = file.ReadUShort();
                return true;
            }
            return false;
        }
    }

}

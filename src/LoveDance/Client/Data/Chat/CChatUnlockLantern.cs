/*
 * Unlock condition stored as one byte and shown as two numbers derived from it.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Data.Chat
{
    public class CChatUnlockLantern : ISkinUnlock
    {
        private byte m_Value;
        private string[] m_TipsCache = null;

        public CChatUnlockLantern()
        {
        }

        public ChatUnlockType Key
        {
            get;
            set;
        }

        public string[] Tips
        {
            // Splits the byte by 18: slot 1 is value / 18 + 1 and slot 2 is value % 18, so 40
            // gives "3" and "4". The array is built once and slot 0 is left null.
            get
            {
                if (m_TipsCache == null)
                {
                    m_TipsCache = new string[] 
                    {
                        null,
                        (m_Value / 18 + 1).ToString(),
                        (m_Value % 18).ToString()
                    };
                }
                return m_TipsCache;
            }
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

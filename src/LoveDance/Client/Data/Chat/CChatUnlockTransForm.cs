/*
 * Unlock condition that refers to another chat skin by id and shows that skin's name.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// 变身公式
    /// </summary>
    public class CChatUnlockTransForm : ISkinUnlock
    {
        private string[] m_TipsCache = null;
        private short m_Value;

        public CChatUnlockTransForm()
        {
        }

        public ChatUnlockType Key
        {
            get;
            set;
        }

        public string[] Tips
        {
            get
            {
                if (m_TipsCache == null)
                {
                    // When the skin id has no row, the cache stays null, so the lookup is tried
                    // again on the next read and null is returned in the meantime.
                    CChatSkinInfo info = StaticData.ChatDataMgr.GetSkinInfoById(m_Value);
                    if (info != null)
                    {
                        m_TipsCache = new string[] 
                        {
                            null,
                            info.Name
                        };
                    }
                }
                return m_TipsCache;
            }
        }

        public bool IsDataValid
        {
            get { return Key != ChatUnlockType.None; }
        }

        /// <summary>
        /// Reads a single byte and widens it into the short id. Returns true even when the stream
        /// is null or closed, and in that case the id stays 0.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null && file.IsOpen())
            {
                m_Value = file.ReadByte();
                return true;
            }
            else
            {
                return true;
            }
        }
            
    }
}

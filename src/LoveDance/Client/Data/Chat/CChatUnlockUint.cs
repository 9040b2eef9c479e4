/*
 * Unlock condition that holds one uint. It is used directly and also as the base of the Forever
 * condition.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// uint解锁条件
    /// </summary>
    public class CChatUnlockUint : ISkinUnlock
    {
        /// <summary>
        /// Protected so a derived class can build its own tip text from the loaded number.
        /// </summary>
        protected uint m_Value;
        private string[] m_TipsCache = null;

        public CChatUnlockUint()
        {
        }

        public ChatUnlockType Key
        {
            get;
            set;
        }

        /// <summary>
        /// Virtual so a subclass can replace the text. This version caches [null, value text] on
        /// first read; the cache field is private, so an override does not use it.
        /// </summary>
        public virtual string[] Tips
        {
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
            get { return Key != ChatUnlockType.None; }
        }

        public bool Load(XQFileStream file)
        {
            if (file != null && file.IsOpen())
            {
                m_Value = file.ReadUInt();
                return true;
            }
            return false;
        }

    }

}

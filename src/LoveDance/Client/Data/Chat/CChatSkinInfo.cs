using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// One chat skin: id short, name, channel byte, text colour id short, outline colour id short,
    /// unlock type byte, then the unlock condition that the factory's class for the type reads.
    /// </summary>
    public class CChatSkinInfo : IStaticDataBase<short>, IXQFileLoadable
    {
        private ISkinUnlock m_Unlock;

        public short Key { get; private set; }

        public string Name { get; private set; }

        public ChatChannel Channel { get; private set; }

        public short ColorId { get; private set; }

        public short EffectColorId { get; private set; }

        public ChatUnlockType UnlockType { get; private set; }

        /// <summary>
        /// The format arguments of the unlock hint; null when the skin has no unlock condition.
        /// </summary>
        public string[] UnlockTips
        {
            get { return m_Unlock != null ? m_Unlock.Tips : null; }
        }

        public bool IsDataValid
        {
            get { return Key > 0; }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            Key = file.ReadShort();
            Name = file.ReadString();
            Channel = (ChatChannel)file.ReadByte();
            ColorId = file.ReadShort();
            EffectColorId = file.ReadShort();
            UnlockType = (ChatUnlockType)file.ReadByte();
            m_Unlock = CChatUnlockFactory.CreateChatUnlock(UnlockType);
            if (m_Unlock != null)
            {
                m_Unlock.Load(file);
            }
            return true;
        }
    }
}

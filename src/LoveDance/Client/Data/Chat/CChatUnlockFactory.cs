/*
 * Creates the reader for a given unlock condition type through one shared instance. The
 * constructor maps each supported ChatUnlockType to a creator. CreateChatUnlock looks the type up,
 * builds a new object and sets the requested type as its Key. FromPhoto, RepairLevel and
 * PersonalityFate all reuse the one-byte reader, so only Key tells them apart.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// 聊天背景解锁工厂
    /// </summary>
    public class CChatUnlockFactory : InstanceBase<CChatUnlockFactory>
    {
        /// <summary>
        /// Each type may appear only once, because Dictionary.Add throws on a repeated key while
        /// the instance is being constructed.
        /// </summary>
        private Dictionary<ChatUnlockType, CallbackReturn<ISkinUnlock>> m_CreateDic;

        public CChatUnlockFactory()
        {
            m_CreateDic = new Dictionary<ChatUnlockType, CallbackReturn<ISkinUnlock>>();
            m_CreateDic.Add(ChatUnlockType.Byte, CreateInstance<CChatUnlockByte>.Create);
            m_CreateDic.Add(ChatUnlockType.Uint, CreateInstance<CChatUnlockUint>.Create);
            m_CreateDic.Add(ChatUnlockType.TransForm, CreateInstance<CChatUnlockTransForm>.Create);
            m_CreateDic.Add(ChatUnlockType.UseItem, CreateInstance<CChatUnlockUseItem>.Create);
            m_CreateDic.Add(ChatUnlockType.OwnItemCloth, CreateInstance<CChatUnlockOwnCloth>.Create);
            m_CreateDic.Add(ChatUnlockType.FromPhoto, CreateInstance<CChatUnlockByte>.Create);
            m_CreateDic.Add(ChatUnlockType.Lantern, CreateInstance<CChatUnlockLantern>.Create);
			m_CreateDic.Add(ChatUnlockType.UShort, CreateInstance<CChatUnlockUShort>.Create);
            m_CreateDic.Add(ChatUnlockType.RepairLevel, CreateInstance<CChatUnlockByte>.Create);
            m_CreateDic.Add(ChatUnlockType.PersonalityFate, CreateInstance<CChatUnlockByte>.Create);
            m_CreateDic.Add(ChatUnlockType.Forever, CreateInstance<CChatUnlockForever>.Create);
        }

        public static ISkinUnlock CreateChatUnlock(ChatUnlockType type)
        {
            return InstanceBase<CChatUnlockFactory>.Instance.CreateChatUnlockByType(type);
        }

        /// <summary>
        /// Returns null for any type missing from the map, None included, so callers must check the
        /// result before calling Load.
        /// </summary>
        private ISkinUnlock CreateChatUnlockByType(ChatUnlockType type)
        {
            ISkinUnlock unlock = null;
            if (m_CreateDic != null && m_CreateDic.ContainsKey(type))
            {
                var createFuc = m_CreateDic[type];
                if (createFuc != null)
                {
                    unlock = createFuc();
                    // Setting Key here is what makes IsDataValid true on the reader types that
                    // define it.
                    unlock.Key = type;
                }
            }

            return unlock;
        }
    }
}

using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Chat;
using LoveDance.Client.Data.Setting;

namespace LoveDance.Client.Logic.Chat
{
    /// <summary>
    /// The chat's automatic broadcast: its state, its text and the broadcasts left (with the
    /// count sent so far). SaveAutoSpeech keeps a broadcast that is running or paused in
    /// AutoChatSetting, under the main player's role and the time it was kept, so that it can go
    /// on after the line switch reconnects. It also keeps the chat lines of each panel, the
    /// broadcasts waiting for the banner, and the skin chosen on each channel.
    /// </summary>
    public class ChatData
    {
        public static AutoSpeechState s_AutoSpeechState = AutoSpeechState.Stop;
        public static string s_AutoSpeechContent = string.Empty;
        public static int s_AutoSpeechCount = 0;
        public static int s_AutoSpeechCumulate = 1;

        /// <summary>
        /// Seconds between two head emojis.
        /// </summary>
        // No message or table of the client gives the emoji cooldown, so it is a fixed 3 seconds.
        public static float s_EmojiCoolDownTime = 3f;

        // No message of the client carries chat lines or broadcasts, so these lists stay empty
        // until something adds to them.
        private static List<ChatInfo> s_DanceGroupChats = new List<ChatInfo>();
        private static List<ChatInfo> s_SmallWindChats = new List<ChatInfo>();
        private static List<ChatInfo> s_SmallWindHornChats = new List<ChatInfo>();
        private static List<ChatInfo> s_AdminChats = new List<ChatInfo>();

        private static Dictionary<ChatChannel, short> s_CurSkins = new Dictionary<ChatChannel, short>();

        /// <summary>
        /// The dance group channel's lines, oldest first.
        /// </summary>
        public static List<ChatInfo> GetChatsDance()
        {
            return s_DanceGroupChats;
        }

        /// <summary>
        /// The lines of the small chat box at the bottom left, oldest first.
        /// </summary>
        public static List<ChatInfo> GetSmallWindChats()
        {
            return s_SmallWindChats;
        }

        /// <summary>
        /// The horn lines of the top horn box, oldest first.
        /// </summary>
        public static List<ChatInfo> GetSmallWindChatsHorn()
        {
            return s_SmallWindHornChats;
        }

        /// <summary>
        /// The oldest broadcast waiting for the banner; null when none waits.
        /// </summary>
        public static ChatInfo GetAdminChatFirst()
        {
            return s_AdminChats.Count > 0 ? s_AdminChats[0] : null;
        }

        public static void RemoveAdminChat(int index)
        {
            if (index >= 0 && index < s_AdminChats.Count)
            {
                s_AdminChats.RemoveAt(index);
            }
        }

        /// <summary>
        /// Queues a broadcast for the banner.
        /// </summary>
        public static void AddAdminChat(ChatInfo info)
        {
            if (info != null)
            {
                s_AdminChats.Add(info);
            }
        }

        /// <summary>
        /// The skin in use on the channel; 0 (no skin) until a change succeeds.
        /// </summary>
        public static short GetCurSkin(ChatChannel channel)
        {
            short skin = 0;
            s_CurSkins.TryGetValue(channel, out skin);
            return skin;
        }

        public static bool IsCurSkin(ChatChannel channel, short skinID)
        {
            return GetCurSkin(channel) == skinID;
        }

        public static void SetCurSkin(ChatChannel channel, short skinID)
        {
            s_CurSkins[channel] = skinID;
        }

        /// <summary>
        /// A skin with an unlock condition is locked: no message of the client says which
        /// conditions the player has met. A skin the player uses is not locked.
        /// </summary>
        public static bool IsLockSkin(short skinID)
        {
            CChatSkinInfo skinInfo = StaticData.ChatDataMgr.GetSkinInfoById(skinID);
            if (skinInfo == null || skinInfo.UnlockType == ChatUnlockType.None)
            {
                return false;
            }
            return !IsCurSkin(skinInfo.Channel, skinID);
        }

        public static void SaveAutoSpeech()
        {
            if (s_AutoSpeechState != AutoSpeechState.Stop)
            {
                AutoChatSetting.RoleID = CommonLogicData.MainPlayerID;
                AutoChatSetting.AutoContent = s_AutoSpeechContent;
                AutoChatSetting.AutoCount = s_AutoSpeechCount;
                AutoChatSetting.CumulateCount = s_AutoSpeechCumulate;
                AutoChatSetting.HoldTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The keyword a horn must carry for the quest's horn goal. No message or table of the client
        /// gives quest keywords, so none is known here and the keyword is empty.
        /// </summary>
        public static string GetKeyword(ushort questID)
        {
            return string.Empty;
        }
    }
}

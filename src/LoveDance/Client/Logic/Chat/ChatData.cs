using System;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Setting;

namespace LoveDance.Client.Logic.Chat
{
    /// <summary>
    /// The chat's automatic broadcast: its state, its text and the broadcasts left (with the
    /// count sent so far). SaveAutoSpeech keeps a broadcast that is running or paused in
    /// AutoChatSetting, under the main player's role and the time it was kept, so that it can go
    /// on after the line switch reconnects.
    /// </summary>
    public class ChatData
    {
        public static AutoSpeechState s_AutoSpeechState = AutoSpeechState.Stop;
        public static string s_AutoSpeechContent = string.Empty;
        public static int s_AutoSpeechCount = 0;
        public static int s_AutoSpeechCumulate = 1;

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

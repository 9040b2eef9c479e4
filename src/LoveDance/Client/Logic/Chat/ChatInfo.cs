using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Chat
{
    /// <summary>
    /// One chat line or broadcast: who sent it on which channel, its text and colour, the skin it
    /// is dressed in, and whether it is a voice message. The text may hold the chat's marks:
    /// #id# an emoticon, &amp;n&amp; a VIP badge (level + 12345), $n$ a title (id + 12345), and a
    /// voice message's "@12345@url&amp;voiceSecond=n".
    /// </summary>
    public class ChatInfo
    {
        public ChatChannel Channel = ChatChannel.None;
        public string SendRoleName = string.Empty;
        public ushort SendVIPLevel = 0;
        public string Txt = string.Empty;
        public byte TxtColor = 0;
        public short SkinId = 0;
        public byte ExtraType = 0;
        public HorseRaceSkin m_SkinType = HorseRaceSkin.Default;
        public bool m_nIsVoice = false;

        /// <summary>
        /// The text as a panel shows it: the sender's VIP badge mark and name before the content;
        /// system and admin lines show the content alone.
        /// </summary>
        public string GetShowTxt(string content)
        {
            if (Channel == ChatChannel.System || Channel == ChatChannel.Admin || string.IsNullOrEmpty(SendRoleName))
            {
                return content;
            }

            string head = SendRoleName + ":";
            if (SendVIPLevel > 0)
            {
                head = "&" + (SendVIPLevel + 12345) + "&" + head;
            }
            return head + content;
        }

        /// <summary>
        /// Whether a VIP badge mark met after textBefore is the sender's own badge: only the one
        /// GetShowTxt puts first, so a mark typed in the content shows as text.
        /// </summary>
        public bool NeedShowVIP(string textBefore)
        {
            return SendVIPLevel > 0 && string.IsNullOrEmpty(textBefore);
        }
    }
}

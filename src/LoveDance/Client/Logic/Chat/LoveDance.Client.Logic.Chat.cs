/*
 * Pairs a chat text with a private name; both are null in a default value.
 */
using LoveDance.Client.Data.Chat;
using LoveDance.Client.Common;
using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.Chat
{
    public struct RecentChatInfo
    {
        public string m_Text;
        public string m_PrivateName;
    }
}

using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Chat;

namespace LoveDance.Client.Logic.Chat
{
    /// <summary>
    /// The chat's server answers: a skin change that succeeds makes the asked skin the channel's
    /// skin in ChatData.
    /// </summary>
    public class ChatLogic : BaseLogic
    {
        /// <summary>
        /// The channel and skin of the last change asked (ChatMsgSender); the answer carries only
        /// its result.
        /// </summary>
        public static ChatChannel s_PendingSkinChannel = ChatChannel.None;
        public static short s_PendingSkinID = 0;

        public ChatLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static ChatLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new ChatLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeChatSkin, OnChangeChatSkin);
        }

        private void OnChangeChatSkin(GameMsgBase msg)
        {
            GameMsg_S2C_ChangeChatSkin res = msg as GameMsg_S2C_ChangeChatSkin;
            if (res != null && res.m_nRes == 0 && s_PendingSkinChannel != ChatChannel.None)
            {
                ChatData.SetCurSkin(s_PendingSkinChannel, s_PendingSkinID);
                s_PendingSkinChannel = ChatChannel.None;
            }
        }
    }
}

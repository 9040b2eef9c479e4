using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Chat;

namespace LoveDance.Client.Logic.Chat
{
    /// <summary>
    /// The chat's requests to the server.
    /// </summary>
    public class ChatMsgSender
    {
        /// <summary>
        /// Asks to use the skin on the channel; ChatLogic makes it the channel's skin when the
        /// server answers success.
        /// </summary>
        public static void SendChangeChatSkinMsg(ChatChannel channel, short skinID)
        {
            ChatLogic.s_PendingSkinChannel = channel;
            ChatLogic.s_PendingSkinID = skinID;

            GameMsg_C2S_ChangeChatSkin msg = new GameMsg_C2S_ChangeChatSkin();
            msg.m_Channel = (byte)channel;
            msg.m_SkinId = skinID;
            NetworkMgr.SendMsg(msg);
        }
    }
}

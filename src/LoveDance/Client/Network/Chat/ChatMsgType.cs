namespace LoveDance.Client.Network.Chat
{
    /// <summary>
    /// The chat category's message types, as GameMsgType numbers them.
    /// </summary>
    public enum ChatMsgType : ushort
    {
        MSG_S2C_ChangeChatSkin = GameMsgType.MSG_S2C_ChangeChatSkin,
        MSG_C2S_SendHeadEmoji = GameMsgType.MSG_C2S_SendHeadEmoji,
        MSG_S2C_SendHeadEmoji = GameMsgType.MSG_S2C_SendHeadEmoji,
        MSG_C2S_ChangeChatSkin = GameMsgType.MSG_C2S_ChangeChatSkin,
    }
}

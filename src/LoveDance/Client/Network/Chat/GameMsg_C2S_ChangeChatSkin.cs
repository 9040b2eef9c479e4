namespace LoveDance.Client.Network.Chat
{
    /// <summary>
    /// Asks to use a skin on a channel. Wire order: m_Channel, m_SkinId.
    /// </summary>
    public class GameMsg_C2S_ChangeChatSkin : GameMsgBase
    {
        public byte m_Channel;
        public short m_SkinId;

        public GameMsg_C2S_ChangeChatSkin()
            : base(GameMsgType.MSG_C2S_ChangeChatSkin)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_Channel);
            DataOut.PutUShort((ushort)m_SkinId);
            return true;
        }
    }
}

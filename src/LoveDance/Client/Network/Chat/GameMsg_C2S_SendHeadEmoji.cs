/*
 * Sends a head emoji: the emoji's uint id and then its type byte, in that order, and doEncode
 * always returns true.
 */
namespace LoveDance.Client.Network.Chat
{
    /// <summary>
    /// Wire order: m_EmojiId, m_EmojiType.
    /// </summary>
    public class GameMsg_C2S_SendHeadEmoji : GameMsgBase
    {
        public uint m_EmojiId;
        public byte m_EmojiType;

        public GameMsg_C2S_SendHeadEmoji()
            : base(GameMsgType.MSG_C2S_SendHeadEmoji)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_EmojiId);
            DataOut.PutByte(m_EmojiType);
            return true;
        }
    }
}

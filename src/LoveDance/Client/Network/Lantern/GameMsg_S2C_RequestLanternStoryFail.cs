/*
 * Decodes a failed lantern story request; its only value is the story type byte, matching the
 * field sent by GameMsg_C2S_RequestLanternStory.
 */
namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_S2C_RequestLanternStoryFail : GameMsgBase
    {
        public byte m_StoryType;

        public GameMsg_S2C_RequestLanternStoryFail()
            : base(GameMsgType.MSG_S2C_RequestLanternStoryFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_StoryType = DataIn.GetByte();
            return true;
        }
    }
}

/*
 * Asks for a lantern story of a given type in a zone. Both GameMsg_S2C_RequestLanternStoryRes and
 * GameMsg_S2C_RequestLanternStoryFail carry a byte story type, so the answer can be matched to
 * m_StoryType.
 */
namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// Wire order: m_StoryType, m_IsMainStage, m_ZoneID.
    /// </summary>
    public class GameMsg_C2S_RequestLanternStory : GameMsgBase
    {
        public byte m_StoryType;
        public bool m_IsMainStage;
        public byte m_ZoneID;

        public GameMsg_C2S_RequestLanternStory()
            : base(GameMsgType.MSG_C2S_RequestLanternStory)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_StoryType);
            DataOut.PutBool(m_IsMainStage);
            DataOut.PutByte(m_ZoneID);
            return true;
        }
    }
}

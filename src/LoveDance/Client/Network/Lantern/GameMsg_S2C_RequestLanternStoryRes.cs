/*
 * Decodes a lantern story answer: the story type and zone as bytes, then the stage id as a uint.
 */
namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// Wire order: m_StoryType, m_ZoneID, m_StageID.
    /// </summary>
    public class GameMsg_S2C_RequestLanternStoryRes : GameMsgBase
    {
        public byte m_StoryType;
        public byte m_ZoneID;
        public uint m_StageID;

        public GameMsg_S2C_RequestLanternStoryRes()
            : base(GameMsgType.MSG_S2C_RequestLanternStoryRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_StoryType = DataIn.GetByte();
            m_ZoneID = DataIn.GetByte();
            m_StageID = DataIn.GetUInt();
            // Returning true unconditionally leaves a body that is too short to decodeMessage's
            // DataIn.IsError check.
            return true;
        }
    }
}

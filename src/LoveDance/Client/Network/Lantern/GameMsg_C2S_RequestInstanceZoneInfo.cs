/*
 * Asks for one zone of the lantern game, chosen by the main-stage flag and the zone index.
 * GameMsg_S2C_SendInstanceZoneInfo decodes a zone index and its current stage.
 */
namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// Wire order: m_IsMainStage, m_ZoneIndex.
    /// </summary>
    public class GameMsg_C2S_RequestInstanceZoneInfo : GameMsgBase
    {
        public bool m_IsMainStage;
        public byte m_ZoneIndex;

        public GameMsg_C2S_RequestInstanceZoneInfo()
            : base(GameMsgType.MSG_C2S_RequestInstanceZoneInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutBool(m_IsMainStage);
            DataOut.PutByte(m_ZoneIndex);
            return true;
        }
    }
}

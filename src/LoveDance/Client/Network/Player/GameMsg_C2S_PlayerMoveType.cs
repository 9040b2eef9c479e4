/*
 * Sends the player's move type in a scene as a three-byte body: the scene id as a ushort, then the
 * move type as one byte.
 */
namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Wire order: m_nSceneID, m_nMoveType.
    /// </summary>
    public class GameMsg_C2S_PlayerMoveType : GameMsgBase
    {
        public ushort m_nSceneID;
        public byte m_nMoveType;

        public GameMsg_C2S_PlayerMoveType()
            : base(GameMsgType.MSG_C2S_PlayerMoveType)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // Little-endian: scene 300 (0x012C) goes out as 0x2C then 0x01, ahead of the move type
            // byte.
            DataOut.PutUShort(m_nSceneID);
            DataOut.PutByte(m_nMoveType);
            return true;
        }
    }
}

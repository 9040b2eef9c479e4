/*
 * Decodes the server's report of where a role now stands and which way it faces into public fields
 * that the message's handlers read after decoding.
 */
namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// A role moved: its position and facing. Wire order: m_nRoleID, m_fPosX, m_fPosY, m_fPosZ,
    /// m_fDirectionX, m_fDirectionZ.
    /// </summary>
    public class GameMsg_S2C_PlayerMoveTo : GameMsgBase
    {
        public uint m_nRoleID;
        public float m_fPosX;
        public float m_fPosY;
        public float m_fPosZ;
        /// <summary>
        /// Facing has only X and Z parts; no Y component is sent.
        /// </summary>
        public float m_fDirectionX;
        public float m_fDirectionZ;

        public GameMsg_S2C_PlayerMoveTo()
            : base(GameMsgType.MSG_S2C_PlayerMoveTo)
        {
        }

        /// <summary>
        /// Each read advances the buffer, so the order must match the sender's. A short body still
        /// returns true here; decodeMessage catches it through DataIn.IsError.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_fPosX = DataIn.GetFloat();
            m_fPosY = DataIn.GetFloat();
            m_fPosZ = DataIn.GetFloat();
            m_fDirectionX = DataIn.GetFloat();
            m_fDirectionZ = DataIn.GetFloat();
            return true;
        }
    }
}

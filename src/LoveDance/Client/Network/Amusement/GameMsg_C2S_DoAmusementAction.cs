namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// An action of the player in the park: the action byte, then the action's own values. Wire
    /// order: m_ActionType, m_Param.
    /// </summary>
    public class GameMsg_C2S_DoAmusementAction : GameMsgBase
    {
        public byte m_ActionType;
        public AmusementActionParam m_Param;

        public GameMsg_C2S_DoAmusementAction()
            : base(GameMsgType.MSG_C2S_DoAmusementAction)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_ActionType);
            m_Param.DoEncode(DataOut);
            return true;
        }
    }
}

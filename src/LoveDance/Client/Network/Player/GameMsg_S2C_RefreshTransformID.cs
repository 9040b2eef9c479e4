namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells the main player's transform: the new transform id (0 for none).
    /// </summary>
    public class GameMsg_S2C_RefreshTransformID : GameMsgBase
    {
        public ushort m_nTransformID;

        public GameMsg_S2C_RefreshTransformID()
            : base(GameMsgType.MSG_S2C_RefreshTransformID)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nTransformID = DataIn.GetUShort();
            return true;
        }
    }
}

namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// A zone of the lantern game and the stage the player is at in it.
    /// </summary>
    public class GameMsg_S2C_SendInstanceZoneInfo : GameMsgBase
    {
        public ZoneInfo m_ZoneInfo;

        public GameMsg_S2C_SendInstanceZoneInfo()
            : base(GameMsgType.MSG_S2C_SendInstanceZoneInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ZoneInfo = new ZoneInfo();
            m_ZoneInfo.doDecode(DataIn);
            return true;
        }

        /// <summary>
        /// Zone index, then the stage the player is at.
        /// </summary>
        public class ZoneInfo
        {
            public byte m_ZoneIndex;
            public byte m_CurStageIndex;

            public void doDecode(NetReadBuffer DataIn)
            {
                m_ZoneIndex = DataIn.GetByte();
                m_CurStageIndex = DataIn.GetByte();
            }
        }
    }
}

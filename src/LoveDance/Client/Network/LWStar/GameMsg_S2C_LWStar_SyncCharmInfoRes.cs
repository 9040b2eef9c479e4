namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Syncs the main player's charm info: the charm level (LWStarData.CharmLevel, which gives the
    /// star hall's title and daily medals). Wire order: CharmLevel (int).
    /// </summary>
    public class GameMsg_S2C_LWStar_SyncCharmInfoRes : GameMsgBase
    {
        public int m_nCharmLevel;

        public GameMsg_S2C_LWStar_SyncCharmInfoRes()
            : base(GameMsgType.MSG_S2C_LWStar_SyncCharmInfoRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCharmLevel = DataIn.GetInt();
            return true;
        }
    }
}

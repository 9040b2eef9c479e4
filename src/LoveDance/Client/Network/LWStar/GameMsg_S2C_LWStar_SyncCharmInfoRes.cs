namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Syncs the charm info; it carries no values.
    /// </summary>
    public class GameMsg_S2C_LWStar_SyncCharmInfoRes : GameMsgBase
    {
        public GameMsg_S2C_LWStar_SyncCharmInfoRes()
            : base(GameMsgType.MSG_S2C_LWStar_SyncCharmInfoRes)
        {
        }
    }
}

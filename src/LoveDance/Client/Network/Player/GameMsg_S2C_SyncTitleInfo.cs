namespace LoveDance.Client.Network.Player
{
    public class GameMsg_S2C_SyncTitleInfo : GameMsgBase
    {
        public GameMsg_S2C_SyncTitleInfo()
            : base(GameMsgType.MSG_S2C_SyncTitleInfo)
        {
        }
    }
}

namespace LoveDance.Client.Network.Player
{
    public class GameMsg_S2C_ChangeTitleResult : GameMsgBase
    {
        public GameMsg_S2C_ChangeTitleResult()
            : base(GameMsgType.MSG_S2C_ChangeTitleResult)
        {
        }
    }
}

namespace LoveDance.Client.Network.Player
{
    public class GameMsg_S2C_GetBuffStatusRes : GameMsgBase
    {
        public GameMsg_S2C_GetBuffStatusRes()
            : base(GameMsgType.MSG_S2C_GetBuffStatusRes)
        {
        }
    }
}

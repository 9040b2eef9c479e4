namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_S2C_PlayerMoveTo : GameMsgBase
    {
        public GameMsg_S2C_PlayerMoveTo()
            : base(GameMsgType.MSG_S2C_PlayerMoveTo)
        {
        }
    }
}

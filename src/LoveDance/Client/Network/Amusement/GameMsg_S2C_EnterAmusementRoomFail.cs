namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_S2C_EnterAmusementRoomFail : GameMsgBase
    {
        public GameMsg_S2C_EnterAmusementRoomFail()
            : base(GameMsgType.MSG_S2C_EnterAmuseRoomFail)
        {
        }
    }
}

namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_S2C_RequestCreateAmusementRoomFail : GameMsgBase
    {
        public GameMsg_S2C_RequestCreateAmusementRoomFail()
            : base(GameMsgType.MSG_S2C_CreateAmuseRoomFail)
        {
        }
    }
}

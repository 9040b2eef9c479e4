namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_S2C_RequestAmusementRoomListRes : GameMsgBase
    {
        public GameMsg_S2C_RequestAmusementRoomListRes()
            : base(GameMsgType.MSG_S2C_GetAmuseRoomListRes)
        {
        }
    }
}

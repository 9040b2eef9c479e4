namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_C2S_RequestAmusementRoomList : GameMsgBase
    {
        public GameMsg_C2S_RequestAmusementRoomList()
            : base(GameMsgType.MSG_C2S_RequestAmusementRoomList)
        {
        }
    }
}

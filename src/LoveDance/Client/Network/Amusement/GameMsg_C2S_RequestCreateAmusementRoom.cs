namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_C2S_RequestCreateAmusementRoom : GameMsgBase
    {
        public GameMsg_C2S_RequestCreateAmusementRoom()
            : base(GameMsgType.MSG_C2S_RequestCreateAmusementRoom)
        {
        }
    }
}

namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_C2S_RequestEnterAmusementRoom : GameMsgBase
    {
        public GameMsg_C2S_RequestEnterAmusementRoom()
            : base(GameMsgType.MSG_C2S_RequestEnterAmusementRoom)
        {
        }
    }
}

namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_C2S_TryEnterAmusementRoom : GameMsgBase
    {
        public GameMsg_C2S_TryEnterAmusementRoom()
            : base(GameMsgType.MSG_C2S_TryEnterAmusementRoom)
        {
        }
    }
}

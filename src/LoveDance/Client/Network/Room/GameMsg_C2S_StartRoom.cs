namespace LoveDance.Client.Network.Room
{
    public class GameMsg_C2S_StartRoom : GameMsgBase
    {
        public GameMsg_C2S_StartRoom()
            : base(GameMsgType.MSG_C2S_StartRoom)
        {
        }
    }
}

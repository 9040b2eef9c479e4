namespace LoveDance.Client.Network.Room
{
    public class GameMsg_C2S_EndRoom : GameMsgBase
    {
        public GameMsg_C2S_EndRoom()
            : base(GameMsgType.MSG_C2S_EndRoom)
        {
        }
    }
}

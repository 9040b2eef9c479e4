namespace LoveDance.Client.Network.Room
{
    public class GameMsg_C2S_QuitMarkAward : GameMsgBase
    {
        public GameMsg_C2S_QuitMarkAward()
            : base(GameMsgType.MSG_C2S_QuitMarkAward)
        {
        }
    }
}

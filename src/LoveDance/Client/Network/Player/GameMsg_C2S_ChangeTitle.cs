namespace LoveDance.Client.Network.Player
{
    public class GameMsg_C2S_ChangeTitle : GameMsgBase
    {
        public GameMsg_C2S_ChangeTitle()
            : base(GameMsgType.MSG_C2S_ChangeTitle)
        {
        }
    }
}

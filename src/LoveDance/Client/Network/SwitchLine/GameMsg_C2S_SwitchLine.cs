namespace LoveDance.Client.Network.SwitchLine
{
    public class GameMsg_C2S_SwitchLine : GameMsgBase
    {
        public GameMsg_C2S_SwitchLine()
            : base(GameMsgType.MSG_C2S_SwitchLine)
        {
        }
    }
}

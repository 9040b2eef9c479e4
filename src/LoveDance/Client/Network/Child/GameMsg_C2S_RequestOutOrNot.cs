namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_RequestOutOrNot : GameMsgBase
    {
        public GameMsg_C2S_RequestOutOrNot()
            : base(GameMsgType.MSG_C2S_RequestOutOrNot)
        {
        }
    }
}

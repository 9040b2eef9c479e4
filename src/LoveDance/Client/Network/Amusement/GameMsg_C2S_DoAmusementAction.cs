namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_C2S_DoAmusementAction : GameMsgBase
    {
        public GameMsg_C2S_DoAmusementAction()
            : base(GameMsgType.MSG_C2S_DoAmusementAction)
        {
        }
    }
}

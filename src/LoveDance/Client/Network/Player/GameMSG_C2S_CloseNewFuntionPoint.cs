namespace LoveDance.Client.Network.Player
{
    public class GameMSG_C2S_CloseNewFuntionPoint : GameMsgBase
    {
        public GameMSG_C2S_CloseNewFuntionPoint()
            : base(GameMsgType.MSG_C2S_CloseNewFuntionPoint)
        {
        }
    }
}

namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_C2S_GroupAmuse_DoDevice : GameMsgBase
    {
        public GameMsg_C2S_GroupAmuse_DoDevice()
            : base(GameMsgType.MSG_C2S_GroupAmuse_DoDevice)
        {
        }
    }
}

namespace LoveDance.Client.Network.Player
{
    public class GameMsg_S2C_ChangeSignature : GameMsgBase
    {
        public GameMsg_S2C_ChangeSignature()
            : base(GameMsgType.MSG_S2C_ChangeSignatureRes)
        {
        }
    }
}

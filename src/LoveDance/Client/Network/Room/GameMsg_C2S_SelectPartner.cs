namespace LoveDance.Client.Network.Room
{
    public class GameMsg_C2S_SelectPartner : GameMsgBase
    {
        public GameMsg_C2S_SelectPartner()
            : base(GameMsgType.MSG_C2S_SelectPartner)
        {
        }
    }
}

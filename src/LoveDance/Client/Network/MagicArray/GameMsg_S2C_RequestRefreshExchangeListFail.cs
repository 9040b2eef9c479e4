namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_S2C_RequestRefreshExchangeListFail : GameMsgBase
    {
        public GameMsg_S2C_RequestRefreshExchangeListFail()
            : base(GameMsgType.MSG_S2C_RequestRefreshExchangeListFail)
        {
        }
    }
}

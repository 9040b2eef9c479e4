namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_S2C_RequestDoExchangeItemRes : GameMsgBase
    {
        public GameMsg_S2C_RequestDoExchangeItemRes()
            : base(GameMsgType.MSG_S2C_RequestDoExchangeItemRes)
        {
        }
    }
}

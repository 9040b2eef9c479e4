namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_S2C_RequestCallMagicArrayRes : GameMsgBase
    {
        public GameMsg_S2C_RequestCallMagicArrayRes()
            : base(GameMsgType.MSG_S2C_RequestCallMagicArrayRes)
        {
        }
    }
}

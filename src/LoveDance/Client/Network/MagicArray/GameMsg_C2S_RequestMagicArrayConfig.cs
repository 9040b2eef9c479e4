namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_C2S_RequestMagicArrayConfig : GameMsgBase
    {
        public GameMsg_C2S_RequestMagicArrayConfig()
            : base(GameMsgType.MSG_C2S_RequestMagicArrayConfig)
        {
        }
    }
}

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Asks for the magic array configuration; the reply is MSG_S2C_SyncMagicArrayConfig.
    /// </summary>
    public class GameMsg_C2S_RequestMagicArrayConfig : GameMsgBase
    {
        public GameMsg_C2S_RequestMagicArrayConfig()
            : base(GameMsgType.MSG_C2S_RequestMagicArrayConfig)
        {
        }
    }
}

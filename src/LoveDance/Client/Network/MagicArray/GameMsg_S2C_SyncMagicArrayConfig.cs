namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Answers the magic array config request (GameMsg_C2S_RequestMagicArrayConfig); it carries no values.
    /// </summary>
    public class GameMsg_S2C_SyncMagicArrayConfig : GameMsgBase
    {
        public GameMsg_S2C_SyncMagicArrayConfig()
            : base(GameMsgType.MSG_S2C_SyncMagicArrayConfig)
        {
        }
    }
}

namespace LoveDance.Client.Network
{
    /// <summary>
    /// Server message ids under the names of the messages that carry them.
    /// </summary>
    public static class NetWork
    {
        public const GameMsgType MsgID_GameMsg_S2C_StarShow_ExchangeItem = GameMsgType.MSG_S2C_StarShow_ExchangeItem;
    }
}

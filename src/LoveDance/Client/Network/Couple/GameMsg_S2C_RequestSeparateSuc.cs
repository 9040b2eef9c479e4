namespace LoveDance.Client.Network.Couple
{
    /// <summary>
    /// Tells that the separation asked for went through; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RequestSeparateSuc : GameMsgBase
    {
        public GameMsg_S2C_RequestSeparateSuc()
            : base(GameMsgType.MSG_S2C_RequestSeparateSuc)
        {
        }
    }
}

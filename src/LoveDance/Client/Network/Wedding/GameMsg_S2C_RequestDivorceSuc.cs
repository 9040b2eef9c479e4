namespace LoveDance.Client.Network.Wedding
{
    /// <summary>
    /// Tells that the divorce asked for went through; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_RequestDivorceSuc : GameMsgBase
    {
        public GameMsg_S2C_RequestDivorceSuc()
            : base(GameMsgType.MSG_S2C_RequestDivorceSuc)
        {
        }
    }
}

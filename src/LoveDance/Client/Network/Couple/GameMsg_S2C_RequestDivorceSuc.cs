namespace LoveDance.Client.Network.Couple
{
    /// <summary>
    /// Tells that this player's divorce went through; it carries no values.
    /// </summary>
    public class GameMsg_S2C_RequestDivorceSuc : GameMsgBase
    {
        public GameMsg_S2C_RequestDivorceSuc()
            : base(GameMsgType.MSG_S2C_RequestDivorceSuc)
        {
        }
    }
}

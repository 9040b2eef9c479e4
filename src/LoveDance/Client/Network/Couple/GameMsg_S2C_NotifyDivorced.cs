namespace LoveDance.Client.Network.Couple
{
    /// <summary>
    /// Tells this player that the partner divorced them; it carries no values.
    /// </summary>
    public class GameMsg_S2C_NotifyDivorced : GameMsgBase
    {
        public GameMsg_S2C_NotifyDivorced()
            : base(GameMsgType.MSG_S2C_NotifyDivorced)
        {
        }
    }
}

namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Tells that the player's gold coins changed;
    /// the windows show the amount from the player's attributes, so it carries no values.
    /// </summary>
    public class GameMsg_S2C_RefreshMoney : GameMsgBase
    {
        public GameMsg_S2C_RefreshMoney()
            : base(GameMsgType.MSG_S2C_RefreshMoney)
        {
        }
    }
}

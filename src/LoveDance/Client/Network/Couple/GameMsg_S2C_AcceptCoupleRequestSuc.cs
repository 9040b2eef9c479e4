namespace LoveDance.Client.Network.Couple
{
    /// <summary>
    /// Tells that a couple request was accepted; it carries no values (its processors read none).
    /// </summary>
    public class GameMsg_S2C_AcceptCoupleRequestSuc : GameMsgBase
    {
        public GameMsg_S2C_AcceptCoupleRequestSuc()
            : base(GameMsgType.MSG_S2C_AcceptCoupleRequestSuc)
        {
        }
    }
}

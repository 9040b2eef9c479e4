namespace LoveDance.Client.Network.VIP
{
    /// <summary>
    /// Tells the UC VIP reward's state; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetUCVIPRewardStatueSuc : GameMsgBase
    {
        public GameMsg_S2C_GetUCVIPRewardStatueSuc()
            : base(GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc)
        {
        }
    }
}

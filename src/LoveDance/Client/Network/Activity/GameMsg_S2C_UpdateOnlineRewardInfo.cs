namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Tells that the online-time reward's info changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_UpdateOnlineRewardInfo : GameMsgBase
    {
        public GameMsg_S2C_UpdateOnlineRewardInfo()
            : base(GameMsgType.MSG_S2C_UpdateOnlineRewardInfo)
        {
        }
    }
}

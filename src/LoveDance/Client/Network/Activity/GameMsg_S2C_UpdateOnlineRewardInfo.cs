using LoveDance.Client.Logic.Activity;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The online-time reward's new state: the step the player is on, the seconds left until its
    /// reward and the steps, as OnLineTimeInfo reads itself.
    /// </summary>
    public class GameMsg_S2C_UpdateOnlineRewardInfo : GameMsgBase
    {
        public OnLineTimeInfo m_OnLineTimeInfo = new OnLineTimeInfo();

        public GameMsg_S2C_UpdateOnlineRewardInfo()
            : base(GameMsgType.MSG_S2C_UpdateOnlineRewardInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_OnLineTimeInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateOnlineRewardInfo();
        }
    }
}

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Time left of the returning player's event; 0 when it is not running.
    /// </summary>
    public class GameMsg_S2C_GetPlayerReturnRewardDay : GameMsgBase
    {
        public uint m_nReturnTime;

        public GameMsg_S2C_GetPlayerReturnRewardDay()
            : base(GameMsgType.MSG_S2C_GetPlayerReturnRewardDay)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nReturnTime = DataIn.GetUInt();
            return true;
        }
    }
}

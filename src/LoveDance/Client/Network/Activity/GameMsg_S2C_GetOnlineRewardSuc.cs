namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// An online-time reward was claimed: the step the player is on now (int, 0 when none is
    /// left) and the seconds left until its reward (uint).
    /// </summary>
    public class GameMsg_S2C_GetOnlineRewardSuc : GameMsgBase
    {
        public int m_nCurIndex;
        public uint m_nTimeRemain;

        public GameMsg_S2C_GetOnlineRewardSuc()
            : base(GameMsgType.MSG_S2C_GetOnlineRewardSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCurIndex = DataIn.GetInt();
            m_nTimeRemain = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetOnlineRewardSuc();
        }
    }
}

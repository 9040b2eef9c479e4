namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// A duration of 0 means the worn title has expired.
    /// </summary>
    public class GameMsg_S2C_SyncTitleInfo : GameMsgBase
    {
        public uint m_nDurationTime;

        public GameMsg_S2C_SyncTitleInfo()
            : base(GameMsgType.MSG_S2C_SyncTitleInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nDurationTime = DataIn.GetUInt();
            return true;
        }
    }
}

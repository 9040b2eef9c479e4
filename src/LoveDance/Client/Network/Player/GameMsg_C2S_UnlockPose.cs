namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Asks the server to unlock a pose with its items (PoseData.SendUnlockPose).
    /// </summary>
    public class GameMsg_C2S_UnlockPose : GameMsgBase
    {
        public byte m_PoseID;

        public GameMsg_C2S_UnlockPose()
            : base(GameMsgType.MSG_C2S_UnlockPose)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_PoseID);
            return true;
        }
    }
}

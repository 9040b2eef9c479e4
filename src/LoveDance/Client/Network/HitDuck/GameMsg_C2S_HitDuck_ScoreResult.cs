namespace LoveDance.Client.Network.HitDuck
{
    /// <summary>
    /// A finished duck-hitting run's score and the loop it reached. Wire order: m_Score, m_Round.
    /// </summary>
    public class GameMsg_C2S_HitDuck_ScoreResult : GameMsgBase
    {
        public int m_Score;
        public int m_Round;

        public GameMsg_C2S_HitDuck_ScoreResult()
            : base(GameMsgType.MSG_C2S_HitDuck_ScoreResult)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_Score);
            DataOut.PutInt(m_Round);
            return true;
        }
    }
}

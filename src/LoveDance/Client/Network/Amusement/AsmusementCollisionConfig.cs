namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// Bumper rules of the park: how far winner and loser are pushed, how long the loser cannot
    /// act, and how long each push lasts. Read in that order.
    /// </summary>
    public class AsmusementCollisionConfig
    {
        public int m_VictorDistance;
        public int m_LoserDistance;
        public int m_CantOptTime;
        public float m_VictorMoveTime;
        public float m_LoserMoveTime;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_VictorDistance = DataIn.GetInt();
            m_LoserDistance = DataIn.GetInt();
            m_CantOptTime = DataIn.GetInt();
            m_VictorMoveTime = DataIn.GetFloat();
            m_LoserMoveTime = DataIn.GetFloat();
        }
    }
}

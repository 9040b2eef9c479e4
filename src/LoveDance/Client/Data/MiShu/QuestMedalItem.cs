namespace LoveDance.Client.Data.MiShu
{
    /// <summary>
    /// A medal a quest gives.
    /// </summary>
    public class QuestMedalItem
    {
        public int m_MedalId;
        public bool m_IsVIP;

        public QuestMedalItem(int medalId, bool isVIP)
        {
            m_MedalId = medalId;
            m_IsVIP = isVIP;
        }
    }
}

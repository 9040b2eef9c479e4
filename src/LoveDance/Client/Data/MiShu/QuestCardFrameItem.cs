namespace LoveDance.Client.Data.MiShu
{
    /// <summary>
    /// A card frame a quest gives.
    /// </summary>
    public class QuestCardFrameItem
    {
        public uint m_FrameID;
        public bool m_IsVIP;

        public QuestCardFrameItem(uint frameID, bool isVIP)
        {
            m_FrameID = frameID;
            m_IsVIP = isVIP;
        }
    }
}

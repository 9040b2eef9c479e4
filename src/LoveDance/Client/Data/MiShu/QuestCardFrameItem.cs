/*
 * Holds one card frame id that a quest reward gives, together with whether it belongs to the VIP
 * part, and exposes the id as CardId.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// A card frame a quest gives.
    /// </summary>
    public class QuestCardFrameItem : ICardFrameItemInfo
    {
        public uint m_FrameID;
        public bool m_IsVIP;

        public QuestCardFrameItem(uint frameID, bool isVIP)
        {
            m_FrameID = frameID;
            m_IsVIP = isVIP;
        }

        public uint CardId
        {
            get { return m_FrameID; }
        }
    }
}

/*
 * Partner details decoded from a buffer in a fixed order: the partner ID and name, intimacy, the
 * couple and wedding dates, the declaration and a small role ID, with the married flag derived
 * from the wedding date instead of being read.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Couple
{
    public class CoupleInfo
    {
        public uint m_CoupleRoleId;
        public string m_CoupleName = string.Empty;
        public bool m_HasMarried;
        public uint m_Intimacy;
        public byte m_CoupleTitle;
        public uint m_CoupleDate;
        public uint m_WeddingDate;
        public string m_LoveDeclaration = string.Empty;
        public uint m_nSmallRoleId;

        public void DoDecode(NetReadBuffer DataIn)
        {
            m_CoupleRoleId = DataIn.GetUInt();
            m_CoupleName = DataIn.GetPerfixString();
            m_Intimacy = DataIn.GetUInt();
            m_CoupleDate = DataIn.GetUInt();
            m_WeddingDate = DataIn.GetUInt();
            // Marriage is inferred from the wedding date: 0 gives false, and any positive value,
            // such as 1, gives true.
            if (m_WeddingDate > 0)
            {
                m_HasMarried = true;
            }
            else
            {
                m_HasMarried = false;
            }
            m_LoveDeclaration = DataIn.GetPerfixString();
            m_nSmallRoleId = DataIn.GetUInt();
        }
    }
}

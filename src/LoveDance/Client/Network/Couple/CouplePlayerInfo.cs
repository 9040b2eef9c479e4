/*
 * A couple player's profile, decoded in order: role ID, name, sex, skin, dance group position and
 * group name, then the nested CoupleInfo, then two byte blocks from GetFixLenBytes, each wrapped
 * in its own NetReadBuffer so the item and gene data can be read later.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Couple
{
    public   class CouplePlayerInfo
    {
        public uint m_nRoleID;
        public string m_strRoleName = string.Empty;
        public byte m_nRoleSex;
        public byte m_nRoleSkin = 1;
        public byte m_nDanceGroupPos;
        public string m_strDanceGroup = string.Empty;
        public CoupleInfo m_nCoupleInfo = new CoupleInfo();
        public NetReadBuffer m_ItemPacket;
        public NetReadBuffer m_GenePacket;
        public void DoDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_nRoleSex = DataIn.GetByte();
            m_nRoleSkin = DataIn.GetByte();
            m_nDanceGroupPos = DataIn.GetByte();
            m_strDanceGroup = DataIn.GetPerfixString();
            // The nested decode reads from the same buffer, so its fields sit on the wire between
            // the dance group name and the item bytes.
            m_nCoupleInfo.DoDecode(DataIn);
            byte[] pItemBuffer = DataIn.GetFixLenBytes();
            // When GetFixLenBytes returns null, the packet field is not assigned and keeps its
            // prior value, which is null on a new instance.
            if (pItemBuffer!= null)
            {
                m_ItemPacket = new NetReadBuffer(pItemBuffer);
            }
            byte[] pGeneBuffer = DataIn.GetFixLenBytes();
            if (pGeneBuffer!= null)
            {
                m_GenePacket = new NetReadBuffer(pGeneBuffer);
            }
        }
    }
}

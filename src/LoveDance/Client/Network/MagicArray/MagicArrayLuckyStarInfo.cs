using LoveDance.Client.Common;

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// A lucky player of the magic array and what they drew. Wire order: role id, name, sex, VIP
    /// level (0 for none), then the item.
    /// </summary>
    public class MagicArrayLuckyStarInfo : IDoDecode
    {
        public uint m_nRoleId;
        public string m_strRoleName = string.Empty;
        public Sex_Type SexType;
        public ushort m_nVipLv;
        public RewardItemElem m_ItemElem;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleId = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            SexType = (Sex_Type)DataIn.GetByte();
            m_nVipLv = DataIn.GetUShort();
            m_ItemElem = DataIn.GetIDoDecode<RewardItemElem>();
        }
    }
}

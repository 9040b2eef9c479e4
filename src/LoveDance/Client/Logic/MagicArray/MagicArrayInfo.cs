using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MagicArray;

namespace LoveDance.Client.Logic.MagicArray
{
    /// <summary>
    /// The config of one magic array, as the server syncs it (MSG_S2C_SyncMagicArrayConfig), in wire
    /// order: index, title, content, call money type, cost of one and of ten calls, discount, seconds
    /// to the next free call, seconds the array lasts, exchange money type and count, the items that
    /// pay for calls, the lines that flash on the window, the male and female models and the vehicle
    /// they show.
    /// </summary>
    public class MagicArrayInfo : IDoDecode
    {
        public ushort m_nIndex;
        public string m_strTitle = string.Empty;
        public string m_strContent = string.Empty;
        public byte m_nMoneyType;
        public int m_nMoneyCount;
        public int m_nMoneyCountTen;
        public float Discount = 1f;
        public float m_nFreeChanceCD;
        public int m_nDurationTime;
        public byte m_nExchangeMoneyType;
        public int m_nExchangeMoneyCount;
        public List<MagicArrayCallItemInfo> m_ListCallItemInfo = new List<MagicArrayCallItemInfo>();
        public List<string> m_flashyList = new List<string>();
        public MagicArrayAvatorInfo m_AvatorInfo_Male = new MagicArrayAvatorInfo();
        public MagicArrayAvatorInfo m_AvatorInfo_Female = new MagicArrayAvatorInfo();
        public uint m_nVehicleID;

        public MagicType MagicType
        {
            get { return (MagicType)m_nIndex; }
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetUShort();
            m_strTitle = DataIn.GetPerfixString();
            m_strContent = DataIn.GetPerfixString();
            m_nMoneyType = DataIn.GetByte();
            m_nMoneyCount = DataIn.GetInt();
            m_nMoneyCountTen = DataIn.GetInt();
            Discount = DataIn.GetFloat();
            m_nFreeChanceCD = DataIn.GetInt();
            m_nDurationTime = DataIn.GetInt();
            m_nExchangeMoneyType = DataIn.GetByte();
            m_nExchangeMoneyCount = DataIn.GetInt();
            m_ListCallItemInfo = DataIn.GetList<MagicArrayCallItemInfo>();
            m_flashyList = DataIn.GetList(NetReadBuffer.GetPerfixString);
            m_AvatorInfo_Male.doDecode(DataIn);
            m_AvatorInfo_Female.doDecode(DataIn);
            m_nVehicleID = DataIn.GetUInt();
        }
    }
}

using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The theme activity's config. The body: whether it is on (bool); a closed activity carries
    /// nothing more. Then its page (int), which rankings are open (int: 0 none, 1 collecting,
    /// 2 spending, 3 both), its start and end (uints, seconds since 1970), the collected item's
    /// name, the picture's name, its item rewards (a ushort count, each as RewardItemElem reads
    /// itself) and its value rewards (a ushort count, each a byte ItemNumerical_Type and an int).
    /// </summary>
    public class GameMsg_S2C_ThemeActivity_ConfigRes : GameMsgBase
    {
        public bool m_bIsOpen;
        public int m_nActivityType;
        public int m_nIsOpenRank;
        public uint m_nStartTime;
        public uint m_nEndTime;
        public string m_strItemName = string.Empty;
        public string m_strActivityPicture = string.Empty;
        public List<RewardItemElem> m_listItem = new List<RewardItemElem>();
        public List<NumericalInfoImpl> m_listNumerical = new List<NumericalInfoImpl>();

        public GameMsg_S2C_ThemeActivity_ConfigRes()
            : base(GameMsgType.MSG_S2C_ThemeActivity_ConfigRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bIsOpen = DataIn.GetBool();
            if (!m_bIsOpen)
            {
                return true;
            }
            m_nActivityType = DataIn.GetInt();
            m_nIsOpenRank = DataIn.GetInt();
            m_nStartTime = DataIn.GetUInt();
            m_nEndTime = DataIn.GetUInt();
            m_strItemName = DataIn.GetPerfixString();
            m_strActivityPicture = DataIn.GetPerfixString();
            ushort itemCount = DataIn.GetUShort();
            for (int i = 0; i < itemCount; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_listItem.Add(item);
            }
            ushort numericalCount = DataIn.GetUShort();
            for (int i = 0; i < numericalCount; ++i)
            {
                ItemNumerical_Type type = (ItemNumerical_Type)DataIn.GetByte();
                m_listNumerical.Add(new NumericalInfoImpl(type, DataIn.GetInt()));
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ThemeActivity_ConfigRes();
        }
    }
}

using System.Collections.Generic;

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// One page of the rewards of a magic array level, with the icon and name of each preview. Wire
    /// order: m_nIndex, m_nLevel, m_nPage, m_nTotalCount, m_ListReward, m_strIconNameList,
    /// m_strPreviewItemName.
    /// </summary>
    public class GameMsg_S2C_RequestPreviewRewardRes : GameMsgBase
    {
        public ushort m_nIndex;
        public byte m_nLevel;
        public int m_nPage;
        public int m_nTotalCount;
        public List<MagicArrayPreviewItem> m_ListReward = new List<MagicArrayPreviewItem>();
        public List<string> m_strIconNameList = new List<string>();
        public List<string> m_strPreviewItemName = new List<string>();

        public GameMsg_S2C_RequestPreviewRewardRes()
            : base(GameMsgType.MSG_S2C_RequestPreviewRewardRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetUShort();
            m_nLevel = DataIn.GetByte();
            m_nPage = DataIn.GetInt();
            m_nTotalCount = DataIn.GetInt();
            m_ListReward = DataIn.GetList<MagicArrayPreviewItem>();
            m_strIconNameList = DataIn.GetList(NetReadBuffer.GetPerfixString);
            m_strPreviewItemName = DataIn.GetList(NetReadBuffer.GetPerfixString);
            return true;
        }
    }
}

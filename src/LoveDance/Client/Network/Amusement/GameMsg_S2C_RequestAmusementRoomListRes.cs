/*
 * Decodes one page of amusement room briefs: two unsigned shorts, the page and the total count,
 * and then the list that GetList builds.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// One page of the room list. Wire order: m_nCurPage, m_nTotalCount, m_RoomInfoList.
    /// </summary>
    public class GameMsg_S2C_RequestAmusementRoomListRes : GameMsgBase
    {
        public ushort m_nCurPage;
        public ushort m_nTotalCount;
        public List<AmusementRoomBrief> m_RoomInfoList = new List<AmusementRoomBrief>();

        public GameMsg_S2C_RequestAmusementRoomListRes()
            : base(GameMsgType.MSG_S2C_GetAmuseRoomListRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCurPage = DataIn.GetUShort();
            m_nTotalCount = DataIn.GetUShort();
            // The field is replaced rather than appended to, so decoding the same instance twice
            // keeps only the last page.
            m_RoomInfoList = DataIn.GetList<AmusementRoomBrief>();
            return true;
        }
    }
}

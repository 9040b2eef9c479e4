/*
 * Builds the request for one page of the star ranking; both ints are written as they stand, with
 * no check on index or size.
 */
namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Wire order: m_PageIndex, m_PageSize.
    /// </summary>
    public class GameMsg_C2S_LWStar_SeeRankingList : GameMsgBase
    {
        public int m_PageIndex;
        public int m_PageSize;

        public GameMsg_C2S_LWStar_SeeRankingList()
            : base(GameMsgType.MSG_C2S_LWStar_SeeRankingList)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_PageIndex);
            DataOut.PutInt(m_PageSize);
            return true;
        }
    }
}

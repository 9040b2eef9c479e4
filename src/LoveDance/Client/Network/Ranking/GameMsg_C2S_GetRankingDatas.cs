/*
 * Builds the request for one ranking page. The caller sets the four fields, and doEncode writes a
 * ushort and then three bytes, five bytes in all. PageSize is a byte, so a page asks for at most
 * 255 entries.
 */
namespace LoveDance.Client.Network.Ranking
{
    /// <summary>
    /// Wire order: CurrentPage, PageSize, RankingDetailType, TypeId.
    /// </summary>
    public class GameMsg_C2S_GetRankingDatas : GameMsgBase
    {
        public ushort CurrentPage;
        public byte PageSize;
        public byte RankingDetailType;
        public byte TypeId;

        public GameMsg_C2S_GetRankingDatas()
            : base(GameMsgType.MSG_C2S_GetRankingDatas)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(CurrentPage);
            DataOut.PutByte(PageSize);
            DataOut.PutByte(RankingDetailType);
            DataOut.PutByte(TypeId);
            return true;
        }
    }
}

/*
 * Answers GameMsg_C2S_GetLuckyStarInfo, sent under the type MSG_S2C_GetLuckyStarResult; doDecode
 * reads a list whose entries each decode themselves as MagicArrayLuckyStarInfo.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// The latest lucky players of the magic array.
    /// </summary>
    public class GameMsg_S2C_GetLuckyStarInfoRes : GameMsgBase
    {
        public List<MagicArrayLuckyStarInfo> m_LuckyStarInfoList = new List<MagicArrayLuckyStarInfo>();

        public GameMsg_S2C_GetLuckyStarInfoRes()
            : base(GameMsgType.MSG_S2C_GetLuckyStarResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Replaces the list instead of appending to it, so decoding again leaves no earlier
            // entries behind.
            m_LuckyStarInfoList = DataIn.GetList<MagicArrayLuckyStarInfo>();
            return true;
        }
    }
}

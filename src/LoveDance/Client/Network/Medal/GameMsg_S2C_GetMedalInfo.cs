/*
 * Decodes the answer to GameMsg_C2S_GetMedalInfo into a fresh list of MedalInfo, each carrying
 * nothing but its id.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Medal
{
    /// <summary>
    /// The asked medals: a ushort count, then each medal's id.
    /// </summary>
    public class GameMsg_S2C_GetMedalInfo : GameMsgBase
    {
        public List<MedalInfo> m_listInfos = new List<MedalInfo>();

        public GameMsg_S2C_GetMedalInfo()
            : base(GameMsgType.MSG_S2C_GET_MEDALINFO)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // A new list on every decode keeps an earlier answer's medals out of this one.
            m_listInfos = new List<MedalInfo>();
            // A count of 0 leaves the list empty; ids are added in wire order.
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; i++)
            {
                MedalInfo info = new MedalInfo();
                info.m_nID = DataIn.GetInt();
                m_listInfos.Add(info);
            }
            return true;
        }
    }
}

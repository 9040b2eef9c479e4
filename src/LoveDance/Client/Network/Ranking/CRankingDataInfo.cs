using System.Collections.Generic;

namespace LoveDance.Client.Network.Ranking
{
    /// <summary>
    /// One entry of a ranking page: its rank, the value ranked, the entry's role (and the server
    /// it is on, for the global ranking) and the one or two persons shown for it. SmallRoleId,
    /// when not 0, is the person of a pair shown in the girl's place. Wire order: rank, value,
    /// role id, server id, small role id, persons.
    /// </summary>
    public class CRankingDataInfo : IDoDecode
    {
        public ushort Rank;
        public uint Value;
        public uint RoleId;
        public int ServerId;
        public uint SmallRoleId;
        public List<CRankingPlayerInfo> PersonInfos = new List<CRankingPlayerInfo>();

        public void doDecode(NetReadBuffer DataIn)
        {
            Rank = DataIn.GetUShort();
            Value = DataIn.GetUInt();
            RoleId = DataIn.GetUInt();
            ServerId = DataIn.GetInt();
            SmallRoleId = DataIn.GetUInt();
            PersonInfos = DataIn.GetList<CRankingPlayerInfo>();
        }
    }
}

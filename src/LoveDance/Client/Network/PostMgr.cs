using System;

namespace LoveDance.Client.Network
{
    /// <summary>
    /// Posts the global ranking's requests (the rankings across servers) to its web service, whose
    /// replies fill RankingData's global page and the entry's persons. No setting of the game gives
    /// that service's address (Servers.ini holds none for it), so a request goes nowhere: it
    /// throws, and the ranking panel shows the failure in a tips box.
    /// </summary>
    public static class PostMgr
    {
        private const string c_NoAddress = "The global ranking has no web address set; nothing was posted.";

        public static void GetGlobalRankingData(ushort page, byte typeId)
        {
            throw new InvalidOperationException(c_NoAddress);
        }

        public static void GetGlobalPlayerInfo(uint roleId, int serverId)
        {
            throw new InvalidOperationException(c_NoAddress);
        }
    }
}

using System.Collections.Generic;
using LoveDance.Client.Network.Medal;

namespace LoveDance.Client.Logic.Medal
{
    /// <summary>
    /// The medal infos the server has sent, by medal id.
    /// </summary>
    public class MedalData
    {
        private static Dictionary<int, MedalInfo> s_MedalInfos = new Dictionary<int, MedalInfo>();

        /// <summary>
        /// Whether the personal board shows the new medal mark; the board clears it once seen.
        /// </summary>
        public static bool IsShowTips = false;

        public static void SaveMedalInfos(List<MedalInfo> infos)
        {
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i] != null)
                {
                    s_MedalInfos[infos[i].m_nID] = infos[i];
                }
            }
        }

        public static MedalInfo GetMedalInfo(int medalId)
        {
            MedalInfo info = null;
            s_MedalInfos.TryGetValue(medalId, out info);
            return info;
        }
    }
}

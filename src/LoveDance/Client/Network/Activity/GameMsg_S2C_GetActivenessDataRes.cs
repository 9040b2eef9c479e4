using System.Collections.Generic;
using LoveDance.Client.Logic.Activeness;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Answers the activeness data request: the player's daily and weekly points and the daily
    /// and weekly reward tiers, which ActivenessLogic keeps in ActivenessData for the panel.
    /// Wire order: DayActiveness (int), WeekActiveness (int), the daily tier count (ushort) and
    /// each tier (ActivenessRewardInfo), the weekly tier count (ushort) and each tier.
    /// </summary>
    public class GameMsg_S2C_GetActivenessDataRes : GameMsgBase
    {
        public int m_nDayActiveness;
        public int m_nWeekActiveness;
        public List<ActivenessRewardInfo> m_RewardList = new List<ActivenessRewardInfo>();
        public List<ActivenessRewardInfo> m_WeekRewardList = new List<ActivenessRewardInfo>();

        public GameMsg_S2C_GetActivenessDataRes()
            : base(GameMsgType.MSG_S2C_GetActivenessDataRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nDayActiveness = DataIn.GetInt();
            m_nWeekActiveness = DataIn.GetInt();
            DecodeList(DataIn, m_RewardList);
            DecodeList(DataIn, m_WeekRewardList);
            return true;
        }

        private static void DecodeList(NetReadBuffer DataIn, List<ActivenessRewardInfo> list)
        {
            list.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; i++)
            {
                ActivenessRewardInfo info = new ActivenessRewardInfo();
                info.doDecode(DataIn);
                list.Add(info);
            }
        }
    }
}

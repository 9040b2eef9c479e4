using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Activity;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// All the activities on now, with what their panels show. The body: a ushort count of
    /// activities, each its type (byte, ActivityType), whether the player has looked at it (bool),
    /// then, for the types the activity centre has a panel for, that activity's info as its class
    /// reads itself: total top-up (ChargeRewardActivityInfo), hourly online (HourlyOnlineInfo),
    /// plain text (PlainTextActivityInfo), online time (OnLineTimeInfo), the platform's own
    /// (ProprietaryActivityInfo), red envelope (DanceGroupRedEnvelopeInfo), daily top-up and
    /// spending (ExpenseAndRechargeDayInfo), returning player (OldUserReturnInfo), invite share
    /// (OldUserInviteShareInfo); other types carry nothing more. Then a ushort count of the
    /// activity hall's pictures, each as HotActivityInfo reads itself.
    /// </summary>
    public class GameMsg_S2C_GetAllActivitiesInfoSuc : GameMsgBase
    {
        public List<AllActivityInfo> m_AllActList = new List<AllActivityInfo>();
        public List<HotActivityInfo> m_HotActList = new List<HotActivityInfo>();
        public ChargeRewardActivityInfo m_ChargeRewardInfo = null;
        public HourlyOnlineInfo m_HourlyOnlineInfo = null;
        public PlainTextActivityInfo m_PlainTextInfo = null;
        public OnLineTimeInfo m_OnLineTimeInfo = new OnLineTimeInfo();
        public ProprietaryActivityInfo m_ProprietaryInfo = null;
        public DanceGroupRedEnvelopeInfo m_RedEnvelopeInfo = null;
        public ExpenseAndRechargeDayInfo m_ExpenseAndRechargeDay = null;
        public OldUserReturnInfo m_OldUserReturnInfo = null;
        public OldUserInviteShareInfo m_OldUserInviteShareInfo = null;

        public GameMsg_S2C_GetAllActivitiesInfoSuc()
            : base(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                AllActivityInfo act = new AllActivityInfo();
                act.m_ActivityType = DataIn.GetByte();
                act.m_hasRead = DataIn.GetBool();
                m_AllActList.Add(act);
                switch ((ActivityType)act.m_ActivityType)
                {
                    case ActivityType.Activity_ChargeReward:
                        m_ChargeRewardInfo = new ChargeRewardActivityInfo();
                        m_ChargeRewardInfo.doDecode(DataIn);
                        break;
                    case ActivityType.Activity_HourlyOnline:
                        m_HourlyOnlineInfo = new HourlyOnlineInfo();
                        m_HourlyOnlineInfo.doDecode(DataIn);
                        break;
                    case ActivityType.Activity_PlainText:
                        m_PlainTextInfo = new PlainTextActivityInfo();
                        m_PlainTextInfo.doDecode(DataIn);
                        break;
                    case ActivityType.Activity_OnLineTime:
                        m_OnLineTimeInfo.doDecode(DataIn);
                        break;
                    case ActivityType.Activity_Proprietary:
                        m_ProprietaryInfo = new ProprietaryActivityInfo();
                        m_ProprietaryInfo.doDecode(DataIn);
                        break;
                    case ActivityType.Activity_RedEnvelope:
                        m_RedEnvelopeInfo = new DanceGroupRedEnvelopeInfo();
                        m_RedEnvelopeInfo.doDecode(DataIn);
                        break;
                    case ActivityType.Activity_ExpenseAndRecharge:
                        m_ExpenseAndRechargeDay = new ExpenseAndRechargeDayInfo();
                        m_ExpenseAndRechargeDay.doDecode(DataIn);
                        break;
                    case ActivityType.Activity_OldUserReturn:
                        m_OldUserReturnInfo = new OldUserReturnInfo();
                        m_OldUserReturnInfo.doDecode(DataIn);
                        break;
                    case ActivityType.Activity_InviteShare:
                        m_OldUserInviteShareInfo = new OldUserInviteShareInfo();
                        m_OldUserInviteShareInfo.doDecode(DataIn);
                        break;
                }
            }
            ushort hotCount = DataIn.GetUShort();
            for (int i = 0; i < hotCount; ++i)
            {
                HotActivityInfo hot = new HotActivityInfo();
                hot.doDecode(DataIn);
                m_HotActList.Add(hot);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetAllActivitiesInfoSuc();
        }
    }
}

using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;

namespace LoveDance.Client.Logic.Activeness
{
    /// <summary>
    /// Keeps ActivenessData as the server answers the activeness data request: the points and
    /// the daily and weekly reward tiers.
    /// </summary>
    public class ActivenessLogic : BaseLogic
    {
        public ActivenessLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetActivenessDataRes, OnGetActivenessDataRes);
        }

        public static ActivenessLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new ActivenessLogic(netObserver);
        }

        private void OnGetActivenessDataRes(GameMsgBase msg)
        {
            GameMsg_S2C_GetActivenessDataRes res = msg as GameMsg_S2C_GetActivenessDataRes;
            if (res != null)
            {
                ActivenessData.SetActivenessData(res.m_nDayActiveness, res.m_nWeekActiveness, res.m_RewardList, res.m_WeekRewardList);
            }
        }
    }
}
